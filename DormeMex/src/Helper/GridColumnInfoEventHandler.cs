/*
 * Parameterless notification delegate; subscribers receive no data about the column change.
 */
namespace DormeMex.Helper
{
    public delegate void GridColumnInfoEventHandler();
}
