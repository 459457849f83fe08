/*
 * Holds one document record as a flat set of nullable values, with one private field behind each
 * public property. The class adds nothing to DataItem beyond a default constructor. Every getter
 * returns its field and every setter stores what it is given, with no validation, conversion or
 * cross-checking. The NullableTypes wrappers let a null value be kept distinct from an empty
 * string, a zero or a default date.
 */
using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>An abstraction of a Document.</summary>
	public class Document: DataItem
	{
		#region members
        /// <summary>
        /// The deposition, discovery, pleading, transcript, exhibit and record values sit side by
        /// side in one class, and any of them may be left unset for a given document.
        /// </summary>
        private NullableString pleadingNumber;
        private NullableDateTime discoveryResponseDate;
        private NullableString discoveryType_cd;
        private NullableInt32 matterNumber_id;
        private NullableString recordType_cd;
        /// <summary>
        /// DepositionEndTime and DepositionStartTime are stored separately and never compared, so
        /// an end earlier than the start is accepted.
        /// </summary>
        private NullableDateTime depositionEndTime;
        private NullableDateTime discoveryRequestDate;
        private NullableString documentType_cd;
        private NullableString description;
        private NullableDateTime documentDate;
        private NullableDateTime recordReceiveDate;
        private NullableBoolean hasDocuments;
        private NullableInt32 comments_id;
        private NullableString comments;
        /// <summary>
        /// Several values come in pairs: a NullableInt32 ending in _eid and a NullableString with
        /// the same stem (CourtReporterFirm, CourtReporter, SubmittedByFirm, DeponentPerson), along
        /// with Comments_id and Comments. The two halves of each pair are set independently, and
        /// nothing here keeps them in step.
        /// </summary>
        private NullableInt32 courtReporterFirm_eid;
        private NullableString courtReporterFirm;
        private NullableDateTime depositionStartTime;
        private NullableString progressNoteType_cd;
        private NullableDateTime pleadingFillingDate;
        private NullableDateTime transcriptOrderDate;
        private NullableInt32 document_id;
        private NullableString submittedBy_cd;
        private NullableInt32 courtReporter_eid;
        private NullableString courtReporter;
        private NullableString pleadingParty_cd;
        private NullableInt32 submittedByFirm_eid;
        private NullableString submittedByFirm;
        private NullableString deponentParty_cd;
        private NullableString discoveryParty_cd;
        private NullableDateTime recordRequestDate;
        private NullableString recordOriginator;
        private NullableString exhibitType_cd;
        private NullableInt32 deponentPerson_eid;
        private NullableString deponentPerson;
        private NullableString depositionLocation;
        private NullableString documentCategory_cd;
		#endregion

		/// <summary>Constructor</summary>
		public Document() : base()
		{}
        /// <summary>
        /// Properties follow the field list above one for one, so a new value needs a matching
        /// field and property pair.
        /// </summary>
        public NullableString PleadingNumber { get { return pleadingNumber; } set { pleadingNumber = value; } }
        public NullableDateTime DiscoveryResponseDate { get { return discoveryResponseDate; } set { discoveryResponseDate = value; } }
        public NullableString DiscoveryType_cd { get { return discoveryType_cd; } set { discoveryType_cd = value; } }
        /// <summary>
        /// DocumentFile declares its own MatterNumber_id. The two are stored separately, and
        /// neither is read from the other.
        /// </summary>
        public NullableInt32 MatterNumber_id { get { return matterNumber_id; } set { matterNumber_id = value; } }
        public NullableString RecordType_cd { get { return recordType_cd; } set { recordType_cd = value; } }
        public NullableDateTime DepositionEndTime { get { return depositionEndTime; } set { depositionEndTime = value; } }
        public NullableDateTime DiscoveryRequestDate { get { return discoveryRequestDate; } set { discoveryRequestDate = value; } }
        public NullableString DocumentType_cd { get { return documentType_cd; } set { documentType_cd = value; } }
        public NullableString Description { get { return description; } set { description = value; } }
        public NullableDateTime DocumentDate { get { return documentDate; } set { documentDate = value; } }
        public NullableDateTime RecordReceiveDate { get { return recordReceiveDate; } set { recordReceiveDate = value; } }
        /// <summary>
        /// HasDocuments is a stored flag only. It is not derived from any DocumentFile whose
        /// Document property points at this object.
        /// </summary>
        public NullableBoolean HasDocuments { get { return hasDocuments; } set { hasDocuments = value; } }
        public NullableInt32 Comments_id { get { return comments_id; } set { comments_id = value; } }
        public NullableString Comments { get { return comments; } set { comments = value; } }
        public NullableInt32 CourtReporterFirm_eid { get { return courtReporterFirm_eid; } set { courtReporterFirm_eid = value; } }
        public NullableString CourtReporterFirm { get { return courtReporterFirm; } set { courtReporterFirm = value; } }
        public NullableDateTime DepositionStartTime { get { return depositionStartTime; } set { depositionStartTime = value; } }
        public NullableString ProgressNoteType_cd { get { return progressNoteType_cd; } set { progressNoteType_cd = value; } }
        /// <summary>
        /// PleadingFillingDate keeps its spelling as it stands. Renaming it changes the public
        /// property name that callers and any reflection-based binding see.
        /// </summary>
        public NullableDateTime PleadingFillingDate { get { return pleadingFillingDate; } set { pleadingFillingDate = value; } }
        public NullableDateTime TranscriptOrderDate { get { return transcriptOrderDate; } set { transcriptOrderDate = value; } }
        public NullableInt32 Document_id { get { return document_id; } set { document_id = value; } }
        public NullableString SubmittedBy_cd { get { return submittedBy_cd; } set { submittedBy_cd = value; } }
        public NullableInt32 CourtReporter_eid { get { return courtReporter_eid; } set { courtReporter_eid = value; } }
        public NullableString CourtReporter { get { return courtReporter; } set { courtReporter = value; } }
        public NullableString PleadingParty_cd { get { return pleadingParty_cd; } set { pleadingParty_cd = value; } }
        public NullableInt32 SubmittedByFirm_eid { get { return submittedByFirm_eid; } set { submittedByFirm_eid = value; } }
        public NullableString SubmittedByFirm { get { return submittedByFirm; } set { submittedByFirm = value; } }
        public NullableString DeponentParty_cd { get { return deponentParty_cd; } set { deponentParty_cd = value; } }
        public NullableString DiscoveryParty_cd { get { return discoveryParty_cd; } set { discoveryParty_cd = value; } }
        public NullableDateTime RecordRequestDate { get { return recordRequestDate; } set { recordRequestDate = value; } }
        public NullableString RecordOriginator { get { return recordOriginator; } set { recordOriginator = value; } }
        public NullableString ExhibitType_cd { get { return exhibitType_cd; } set { exhibitType_cd = value; } }
        public NullableInt32 DeponentPerson_eid { get { return deponentPerson_eid; } set { deponentPerson_eid = value; } }
        public NullableString DeponentPerson { get { return deponentPerson; } set { deponentPerson = value; } }
        public NullableString DepositionLocation { get { return depositionLocation; } set { depositionLocation = value; } }
        public NullableString DocumentCategory_cd { get { return documentCategory_cd; } set { documentCategory_cd = value; } }
	}
}
