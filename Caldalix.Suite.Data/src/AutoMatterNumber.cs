/*
 * Holds the settings for building an automatic matter number: a type code or a logical group, an
 * optional prefix and suffix with their separators, zero-fill settings, a sequence and the last
 * number issued. Init fills every field from a dictionary with upper-case keys. Most values arrive
 * as strings, but LOGICALGROUP arrives as an XML node whose DESCRIPTION child gives the group
 * description. The three flags are stored as strings. Their Bool* wrappers read them through
 * ZenvitiaUtil.ToBoolean and write back "T" or "F". Key chooses between the type code and the
 * group description, depending on which identifiers are set.
 */
using System;
using NullableTypes;

using Caldalix;
namespace Caldalix.Suite.Data
{
    /// <summary>
    /// A number that defines how an AutoMatterNumber will be constructed.
    /// </summary>
    public class AutoMatterNumber : DataItem
    {
        private NullableInt32 autoMatterNumber_ID;
        private NullableString type_CD;
        private NullableInt32 logicalGroup_ID;
        private NullableString logicalGroupDescription;
        private NullableString usePrefix;
        private NullableString prefix;
        private NullableString prefixSeparator;
        private NullableInt32 sequence;
        private NullableInt32 lastNumber;
        private NullableString zeroFill;
        private NullableInt32 zeroFillSize;
        private NullableString useSuffix;
        private NullableString suffix;
        private NullableString suffixSeparator;
        private NullableString changeBy;
        private NullableDateTime lastChange;
        private NullableInt32 type_Cat;
        /// <summary>
        /// Plain string rather than a nullable type, and it is marked with ExcludeFromSnapshot.
        /// </summary>
        private string preview;


        /// <summary>
        /// Constructor.
        /// </summary>
        public AutoMatterNumber()
            : base()
        {
        }


        public NullableInt32 AutoMatterNumber_ID
        {
            get { return this.autoMatterNumber_ID; }
            set { this.autoMatterNumber_ID = value; }
        }

        public NullableString Type_CD
        {
            get { return this.type_CD; }
            set { this.type_CD = value; }
        }

        public NullableInt32 LogicalGroup_ID
        {
            get { return this.logicalGroup_ID; }
            set { this.logicalGroup_ID = value; }
        }

        public NullableString UsePrefix
        {
            get { return this.usePrefix; }
            set { this.usePrefix = value; }
        }

        /// <summary>
        /// The setter stores "F" whenever value.IsTrue is false, so assigning a null
        /// NullableBoolean records "F" rather than a null flag.
        /// </summary>
        public NullableBoolean BoolUsePrefix
        {
            get
            {
                return ZenvitiaUtil.ToBoolean(this.usePrefix);
            }
            set
            {
                this.usePrefix = (value.IsTrue) ? "T" : "F";
            }
        }

        public NullableString Prefix
        {
            get { return this.prefix; }
            set { this.prefix = value; }
        }

        public NullableString PrefixSeparator
        {
            get { return this.prefixSeparator; }
            set { this.prefixSeparator = value; }
        }

        public NullableInt32 Sequence
        {
            get { return this.sequence; }
            set { this.sequence = value; }
        }

        public NullableInt32 LastNumber
        {
            get { return this.lastNumber; }
            set { this.lastNumber = value; }
        }

        public NullableString ZeroFill
        {
            get { return this.zeroFill; }
            set { this.zeroFill = value; }
        }

        /// <summary>
        /// Same "T"/"F" mapping as BoolUsePrefix, applied to the zero-fill flag.
        /// </summary>
        public NullableBoolean BoolZeroFill
        {
            get
            {
                return ZenvitiaUtil.ToBoolean(this.zeroFill);
            }
            set
            {
                this.zeroFill = (value.IsTrue) ? "T" : "F";
            }
        }

        public NullableInt32 ZeroFillSize
        {
            get { return this.zeroFillSize; }
            set { this.zeroFillSize = value; }
        }

        public NullableString UseSuffix
        {
            get { return this.useSuffix; }
            set { this.useSuffix = value; }
        }

        /// <summary>
        /// Same "T"/"F" mapping as BoolUsePrefix, applied to the suffix flag.
        /// </summary>
        public NullableBoolean BoolUseSuffix
        {
            get
            {
                return ZenvitiaUtil.ToBoolean(this.useSuffix);
            }
            set
            {
                this.useSuffix = (value.IsTrue) ? "T" : "F";
            }
        }

        public NullableString Suffix
        {
            get { return this.suffix; }
            set { this.suffix = value; }
        }

        public NullableString SuffixSeparator
        {
            get { return this.suffixSeparator; }
            set { this.suffixSeparator = value; }
        }

        public NullableString ChangeBy
        {
            get { return this.changeBy; }
            set { this.changeBy = value; }
        }

        public NullableDateTime LastChange
        {
            get { return this.lastChange; }
            set { this.lastChange = value; }
        }

        public NullableInt32 Type_Cat
        {
            get { return this.type_Cat; }
            set { this.type_Cat = value; }
        }

        /// <summary>
        /// Read-only; only Init sets the backing field, and it takes the value from the
        /// LOGICALGROUP node.
        /// </summary>
        public NullableString LogicalGroupDescription
        {
            get { return this.logicalGroupDescription; }
        }

        /// <summary>
        /// Returns type_CD when Type_Cat and Type_CD are both set and there is no logical group.
        /// Returns the group description when only LogicalGroup_ID is set. Every other combination
        /// returns Null. For example, Type_Cat 3, Type_CD set and LogicalGroup_ID 7 together give
        /// Null.
        /// </summary>
        public NullableString Key
        {
            get
            {
                if (!type_Cat.IsNull && !type_CD.IsNull && logicalGroup_ID.IsNull)
                {
                    return type_CD;
                }

                if (type_Cat.IsNull && type_CD.IsNull && !logicalGroup_ID.IsNull)
                {
                    return logicalGroupDescription;
                }

                return NullableString.Null;
            }
        }
        [ExcludeFromSnapshot]
        public string Preview
        {
            get { return this.preview; }
            set { this.preview = value; }
        }

        /// <summary>
        /// Initialize object from an id mapping collection.
        /// </summary>
        /// <param name="values">An id mapping collection.</param>
        public override void Init(System.Collections.IDictionary values)
        {
            // The base class always initializes first. A null or empty dictionary then leaves
            // every field here unchanged.
            base.Init(values);
            if ((values == null) || (values.Count == 0))
                return;
            // A missing id becomes -1 rather than Null, unlike the other integer fields.
            // Convert.ToInt32 throws a FormatException on non-numeric text.
            this.autoMatterNumber_ID = values.Contains("AUTOMATTERNUMBER_ID") ? new NullableInt32(Convert.ToInt32((string)values["AUTOMATTERNUMBER_ID"])) : new NullableInt32(-1);
            // The string keys are read without a Contains check, so a missing key gives whatever
            // the dictionary indexer returns for it.
            this.type_CD = new NullableString((string)values["TYPE_CD"]);
            this.logicalGroup_ID = values.Contains("LOGICALGROUP_ID") ? new NullableInt32(Convert.ToInt32((string)values["LOGICALGROUP_ID"])) : NullableInt32.Null;
            this.usePrefix = new NullableString((string)values["USEPREFIX"]);
            this.prefix = new NullableString((string)values["PREFIX"]);
            this.prefixSeparator = new NullableString((string)values["PREFIXSEPARATOR"]);
            this.sequence = values.Contains("SEQUENCE") ? new NullableInt32(Convert.ToInt32((string)values["SEQUENCE"])) : NullableInt32.Null;
            this.lastNumber = values.Contains("LASTNUMBER") ? new NullableInt32(Convert.ToInt32((string)values["LASTNUMBER"])) : NullableInt32.Null;
            this.zeroFill = new NullableString((string)values["ZEROFILL"]);
            this.zeroFillSize = values.Contains("ZEROFILLSIZE") ? new NullableInt32(Convert.ToInt32((string)values["ZEROFILLSIZE"])) : NullableInt32.Null;
            this.useSuffix = new NullableString((string)values["USESUFFIX"]);
            this.suffix = new NullableString((string)values["SUFFIX"]);
            this.suffixSeparator = new NullableString((string)values["SUFFIXSEPARATOR"]);
            this.changeBy = values.Contains("CHANGEBY") ? new NullableString((string)values["CHANGEBY"]) : NullableString.Null;
            // Convert.ToDateTime parses the text using the current culture.
            this.lastChange = values.Contains("LASTCHANGE") ? new NullableDateTime(Convert.ToDateTime((string)values["LASTCHANGE"])) : NullableDateTime.Null;
            this.type_Cat = values.Contains("TYPE_CAT") ? new NullableInt32(Convert.ToInt32((string)values["TYPE_CAT"])) : NullableInt32.Null;
            // The LOGICALGROUP value must be an XmlNode with a DESCRIPTION child; that child's
            // inner text becomes the description.
            this.logicalGroupDescription = values.Contains("LOGICALGROUP") ? new NullableString(((System.Xml.XmlNode)values["LOGICALGROUP"]).SelectSingleNode("DESCRIPTION").InnerText) : NullableString.Null;
        }
    }
}
