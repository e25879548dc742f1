/*
 * Names the three kinds of change: add, remove and edit.
 */
namespace VeldeZo.Core.Enums
{
    public enum ChangeEvent
    {
        Add,
        Remove,
        Edit
    }
}
