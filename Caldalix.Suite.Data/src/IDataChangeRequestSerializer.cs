/*
 * Streams a change request as text. A caller opens an object, opens each property with optional
 * foreign key names, writes its value, closes the property and then the object, and finally reads
 * the accumulated DataString.
 */
#region Using Directives
using System.Xml.Schema;
using NullableTypes;

using Caldalix.Suite;
#endregion Using directives
namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Serialize data object to the ChangeRequest xml string.
    /// </summary>
    public interface IDataChangeRequestSerializer
    {
        string DataString { get; }
        void StartObject(string name, string svrName, int recordId, string op);
        void EndObject();
        void StartProperty(string name, string svrName);
        void StartProperty(string name, string svrName, string fkToMaster , string fkInMaster );
        void Value(string value, bool encode);
        void EndProperty();
    }
}
