/*
 * Holds string constants for permission names and for the catch-all entries that stand for every
 * matter, entity, invoice or people type.
 */
namespace Caldalix.Suite.Admin {
    public class AdminConstants {
        public const string canAdd = "Can Add";
        public const string canEdit = "Can Edit";
        public const string canDelete = "Can Delete";
        public const string isAvailable = "Is Available";

        public const string allMatterTypes = "<<All Matter Types>>";
        public const string allEntityTypes = "<<All Entity Types>>";
        public const string allInvoiceTypes = "<<All Invoice Types>>";
        public const string allPeopleTypes = "<<All People Types>>";
    }
}
