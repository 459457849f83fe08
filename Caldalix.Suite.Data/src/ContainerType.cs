/*
 * Four container kinds with fixed codes, from folder at 0 to HTML at 3.
 */
namespace Caldalix.Suite.Data
{
    public enum ContainerType
    {
        Folder = 0,
        SqlData = 1,
        DragDropData = 2,
        Html = 3
    }
}
