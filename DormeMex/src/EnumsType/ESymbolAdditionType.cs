/*
 * Three explicitly numbered choices for symbol addition: Add, NotAdd, Query.
 */
namespace DormeMex.EnumsType
{
    public enum ESymbolAdditionType
    { 
        Add = 0,
        NotAdd = 1, 
        Query = 2
    } 
}
