/*
 * Single-method action contract; Do takes no arguments and returns nothing.
 */
namespace DormeMex.views
{
    public interface IMenuAction
    {
        void Do();
    }
}
