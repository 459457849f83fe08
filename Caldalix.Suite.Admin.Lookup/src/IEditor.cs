/*
 * Exposes an editor's search text plus its selected category and code, all read-only.
 */
namespace Caldalix.Suite.Admin.Lookup
{
    public interface IEditor
    {
        string SearchText { get; }
        object SelectedCategory { get; }
        object SelectedCode { get; }
    }
}
