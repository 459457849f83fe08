/*
 * Describes one stored file as a set of nullable values plus a reference to a Document. Every
 * property simply stores and returns its field. The Document reference is the only virtual member,
 * so a subclass can change how that reference is supplied or stored.
 */
using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>An abstraction of a DocumentFile.</summary>
	public class DocumentFile: DataItem
	{
		#region members
        private NullableInt32 row_id;
        private NullableInt32 documentFile_id;
        private NullableString tableName;
        private NullableString description;
        /// <summary>
        /// BinaryObject is typed as NullableString, not as a byte array.
        /// </summary>
        private NullableString binaryObject;
        private NullableString filePath;
        private NullableInt32 fileSize;
        private NullableDateTime fileDate;
        private NullableString fileStatus_cd;
        private NullableDateTime uploadedDate;
        private NullableString uploadedBy;
        private NullableString lockedBy;
        /// <summary>
        /// This MatterNumber_id is independent of Document.MatterNumber_id. Setting one leaves the
        /// other unchanged, so the two can disagree.
        /// </summary>
        private NullableInt32 matterNumber_id;

        // fk
        private Document document;
		#endregion members

		/// <summary>Constructor</summary>
		public DocumentFile() : base()
		{}
        public NullableInt32 Row_id { get { return row_id; } set { row_id = value; } }
        public NullableInt32 DocumentFile_id { get { return documentFile_id; } set { documentFile_id = value; } }
        public NullableString TableName { get { return tableName; } set { tableName = value; } }
        public NullableString Description { get { return description; } set { description = value; } }
        public NullableString BinaryObject { get { return binaryObject; } set { binaryObject = value; } }
        public NullableString FilePath { get { return filePath; } set { filePath = value; } }
        public NullableInt32 FileSize { get { return fileSize; } set { fileSize = value; } }
        public NullableDateTime FileDate { get { return fileDate; } set { fileDate = value; } }
        public NullableString FileStatus_cd { get { return fileStatus_cd; } set { fileStatus_cd = value; } }
        public NullableDateTime UploadedDate { get { return uploadedDate; } set { uploadedDate = value; } }
        public NullableString UploadedBy { get { return uploadedBy; } set { uploadedBy = value; } }
        public NullableString LockedBy { get { return lockedBy; } set { lockedBy = value; } }
        public NullableInt32 MatterNumber_id { get { return matterNumber_id; } set { matterNumber_id = value; } }

        // fk
        public virtual Document Document { get { return document; } set { document = value; } }
	}
}
