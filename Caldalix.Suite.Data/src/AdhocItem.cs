/*
 * Holds custom field values read from XML, with one class for each data type, and keeps a typed
 * value and a shared string form in step. Init on the base class reads the SEQUENCE,
 * PARENTSEQUENCE, ROW_ID and USERFIELD_ID attributes. It then calls InitValue to fill
 * valueAsString from the node's children, and then ExtInit so a subclass can parse that string
 * into its own typed field. The typed setters work in the other direction: they store the typed
 * value and rebuild valueAsString, so both forms agree whichever way the value arrived.
 * ValueAsObject exposes the typed value, and ValueAsObjectForDisplay returns it unless a subclass
 * overrides it.
 */
using System;
using System.Globalization;
using System.Xml;

using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class AdhocItem : DataItem
    {
        /// <summary>
        /// Filled by Init from the USERFIELD_ID attribute, not from an attribute named after this
        /// field.
        /// </summary>
        protected NullableInt32 item_id; // this is an id of a row in db which is unique for the supplied AdhocProfile
        /// <summary>
        /// Filled by Init from the ROW_ID attribute.
        /// </summary>
        protected NullableInt32 row_id; // points to the row in teh original external table where the adhoc row belongs to
        protected NullableInt32 sequence;
        protected NullableInt32 parentSequence;
        /// <summary>
        /// Shared string form of the value. InitValue fills it and every typed setter in the
        /// subclasses rewrites it. Each ExtInit override parses it back into that class's typed
        /// field.
        /// </summary>
        protected NullableString valueAsString;

        /// <summary>
        /// Holds the node last passed to Init with a non-null argument. It stays null until then.
        /// </summary>
        protected XmlNode adhocNode;
        /// <summary>
        /// Init does not set this, so callers assign it. AdhocNumberItem reads its Description when
        /// it reports a value that is not a number.
        /// </summary>
        protected AdhocProfile profile;

        public AdhocItem() 
            : base()
		{
		}
		
        public NullableInt32 Item_id
        {
            get { return item_id; }
        }

        public NullableInt32 Row_id
        {
            get { return row_id; }
        }

        public NullableInt32 Sequence
        {
            get { return sequence; }
        }

        public NullableInt32 ParentSequence
        {
            get { return parentSequence; }
        }

        public NullableString ValueAsString
        {
            get { return  valueAsString; }
        }

        /// <summary>
        /// The base class returns the string form. Every subclass shown overrides this to return
        /// its typed field instead.
        /// </summary>
        public virtual object ValueAsObject
        {
            get { return valueAsString; }
        }

        /// <summary>
        /// ValueAsObject used for display in a grid or similar cases
        /// Default behavior is for this to call ValueAsObject,
        /// but could be overriden if ValueAsObject is not appropriate
        /// </summary>
        public virtual object ValueAsObjectForDisplay
        {
            get { return this.ValueAsObject; }
        }

        public XmlNode AdhocNode
        {
            get { return adhocNode; }
        }

        public AdhocProfile Profile
        {
            get { return  profile; }
            set { profile = value; }
        }


        #region Init

        /// <summary>
        /// A null node returns at once and leaves every field at its default. InitValue must run
        /// before ExtInit, because every ExtInit override shown reads the valueAsString that
        /// InitValue sets.
        /// </summary>
        public void Init(XmlNode adhocNode)
        {
            if(adhocNode == null)
                return;

            this.adhocNode = adhocNode;
            sequence = XmlUtil.GetNullableInt32Attribute(adhocNode, "SEQUENCE" );
            parentSequence = XmlUtil.GetNullableInt32Attribute(adhocNode, "PARENTSEQUENCE" );
            row_id = XmlUtil.GetNullableInt32Attribute(adhocNode, "ROW_ID" );
            item_id = XmlUtil.GetNullableInt32Attribute(adhocNode, "USERFIELD_ID");

            // now pass the node down to the extended class to further init
            InitValue( adhocNode);
            ExtInit(adhocNode); 
        }

        /// <summary>
        /// Every AdhocItem type must know how to initialize its value from XML
        /// </summary>
        protected virtual void InitValue( XmlNode adhocNode )
        {
            // Only the inner text of the first child named exactly USERFIELDVALUE is used, and any
            // later ones are ignored. If there is no such child, valueAsString keeps whatever
            // value it had before.
            if(adhocNode.ChildNodes.Count >= 1)
            {
                for (int j = 0; j < adhocNode.ChildNodes.Count; j++)
                {
                    XmlNode userfieldValueNode = adhocNode.ChildNodes[j];

                    if (userfieldValueNode.Name == "USERFIELDVALUE")
                    {
                        valueAsString = userfieldValueNode.InnerText;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// An empty hook that runs after InitValue. Overrides derive their typed value from
        /// valueAsString.
        /// </summary>
        protected virtual void ExtInit(XmlNode adhocNode)
        {
        }
        #endregion

    }

    /// <summary>
    /// A plain text field whose typed value is the same NullableString as the shared string form.
    /// </summary>
    public class AdhocStringItem : AdhocItem
    {
        protected NullableString stringValue;

        public AdhocStringItem() : base()
        {
        }

        public NullableString StringValue
        {
            get { return stringValue; }
            // Sets both fields, so the string the base class exposes matches the typed value.
            set { stringValue = value; valueAsString = stringValue; }
        }

        public override object ValueAsObject
        {
            get { return stringValue; }
        }

        #region Init
        protected override void ExtInit(XmlNode adhocNode)
        {
            base.ExtInit(adhocNode);

            stringValue = valueAsString;
        }

        #endregion
        
    }


    public class AdhocNumberItem : AdhocItem
    {
        protected NullableDouble number;

        public AdhocNumberItem() : base()
        {
        }

        public NullableDouble Number
        {
            get { return number; }
            set 
            {
                 number = value;
                 // A null number gives a null string, not an empty one. A value such as 1234.5 is
                 // written as "1234.5" in every culture.
                 if(number.IsNull)
                 {
                     valueAsString = NullableString.Null;
                     return;
                 }
                           
                 // Stored in the invariant culture, so the text reads the same on any machine.
                 valueAsString = new NullableString(Convert.ToString(number.Value, CultureInfo.InvariantCulture));
            }
        }

        public override object ValueAsObject
        {
            get { return number; }
        }

        #region Init
        protected override void ExtInit(XmlNode adhocNode)
        {
            base.ExtInit(adhocNode);

            // Both a null string and an empty string give a null number.
            if( valueAsString.IsNull || valueAsString.IsEmpty)
                number = NullableDouble.Null;
            else
            {
                try
                {
                    // An unparseable value shows a message box and leaves number as it was, which
                    // is null for a fresh item. It also needs profile to be set before Init runs.
                    // Text that is no invariant number, as one stored under the machine's culture
                    // before, is read in the current culture.
                    double value;
                    if (!double.TryParse(valueAsString.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        value = Convert.ToDouble(valueAsString.Value);
                    number = new NullableDouble(value);
                }
                catch ( FormatException )
                {
                    System.Windows.Forms.MessageBox.Show("Warning! Number field : " + profile.Description.Value + " - does not contain a valid number value. The current value of the field " + valueAsString.Value + " will be ignored.");
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Stores its value as "T" or "F" in the shared string form.
    /// </summary>
    public class AdhocBoolItem : AdhocItem
    {
        protected NullableBoolean boolValue;

        public AdhocBoolItem() : base()
        {
        }

        public NullableBoolean BoolValue
        {
            get { return boolValue; }
            set 
            {
                boolValue = value;
                if(boolValue.IsNull)
                {
                    valueAsString = NullableString.Null;
                    return;
                }
                valueAsString = new NullableString(boolValue.Value ? "T" : "F");
            }
        }

        public override object ValueAsObject
        {
            get { return boolValue; }
        }

        #region Init
        protected override void ExtInit(XmlNode adhocNode)
        {
            base.ExtInit(adhocNode);

            if(valueAsString.IsNull || valueAsString.IsEmpty)
                boolValue = NullableBoolean.Null;
            else
                boolValue = new NullableBoolean( valueAsString.Value == "T"); 
        }
        #endregion

    }

    public class AdhocDateItem : AdhocItem
    {
        protected NullableDateTime dateValue;

        public AdhocDateItem() : base()
        {
        }

        public NullableDateTime DateValue
        {
            get { return dateValue; }
            set 
            {
                dateValue = value;
                if(dateValue.IsNull)
                {
                    valueAsString = NullableString.Null;
                    return;
                }

                // Keeps only the date part, so the time of day becomes midnight. The text uses the
                // current culture's default DateTime format.
                this.valueAsString = new NullableString(dateValue.Value.Date.ToString());
            }
        }

        public override object ValueAsObject
        {
            get 
            {
                return dateValue;
            }
        }

        #region Init
        protected override void ExtInit(XmlNode adhocNode)
        {
            base.ExtInit(adhocNode);

            if(valueAsString.IsNull || valueAsString.IsEmpty)
                dateValue = NullableDateTime.Null;
            else
            {
                try
                {
                    // Convert.ToDateTime parses with the current culture. Text it cannot parse
                    // gives a null date with no message, unlike the number item.
                    dateValue = new NullableDateTime( Convert.ToDateTime(valueAsString.Value));  
                }
                catch ( FormatException )
                {
                    dateValue = NullableDateTime.Null;
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Stores the selected lookup entry as text, in the same way as AdhocStringItem.
    /// </summary>
    public class AdhocStringLookupItem : AdhocItem
    {
        protected NullableString lookupValue;

        public AdhocStringLookupItem() : base()
        {
        }


        public NullableString LookupValue
        {
            get { return lookupValue; }
            set { lookupValue = value; valueAsString = lookupValue;}
        }

        public override object ValueAsObject
        {
            get { return lookupValue; }
        }
        
        #region Init

        protected override void ExtInit(XmlNode adhocNode)
        {
            base.ExtInit(adhocNode);

            lookupValue = valueAsString;
        }

        #endregion

    }

    public class AdhocStringCheckedListBoxItem : AdhocItem
    {
        protected NullableString lookupValue;

        public AdhocStringCheckedListBoxItem() : base()
        {
        }

        /// <summary>
        /// The selected values come from the USERFIELDLINKS children, not from USERFIELDVALUE, and
        /// are joined with ZenvitiaUtil.ArraySeparator.
        /// </summary>
        protected override void InitValue( XmlNode adhocNode )
        {
            if(adhocNode != null)
            {
                for (int j = 0; j < adhocNode.ChildNodes.Count; j++)
                {
                    XmlNode userfieldValueNode = adhocNode.ChildNodes[j];

                    // Only the first USERFIELDLINKS child is read. The inner text of each of its
                    // children is added whatever that child's element name is, and USERFIELDVALUE
                    // is not consulted.
                    if (userfieldValueNode.Name == "USERFIELDLINKS")
                    {
                        System.Collections.IList innerValues = new System.Collections.ArrayList();
                        // get the userfieldlink childs
                        for (int i = 0; i < userfieldValueNode.ChildNodes.Count; i++)
                        {
                            XmlNode link = userfieldValueNode.ChildNodes[i];
                            innerValues.Add(link.InnerText);
                        }

                        valueAsString = new NullableString(ZenvitiaUtil.GetString( innerValues, ZenvitiaUtil.ArraySeparator));
                        return;
                    }
                }
            }
        }

        public NullableString LookupValue
        {
            get { return lookupValue; }
            set { lookupValue = value; valueAsString = lookupValue;}
        }

        public override object ValueAsObject
        {
            get { return lookupValue; }
        }

        /// <summary>
        /// Converts the "comma delimited string" stored in valueAsString to actual comma delimmited string.
        /// </summary>
        public override object ValueAsObjectForDisplay
        {
            get 
            { 
                // A null value is returned as it is, without conversion.
                if (valueAsString.IsNull)
                    return valueAsString; 
                
                // Each ArraySeparator becomes a comma, so two linked values are shown as
                // "first,second".
                return new NullableString(valueAsString.Value.Replace(ZenvitiaUtil.ArraySeparator, ",")); 
            }
        }


        #region Init
        protected override void ExtInit(XmlNode adhocNode)
        {
            base.ExtInit(adhocNode);

            lookupValue = valueAsString;
        }
        #endregion

    }

    public class AdhocCommentItem : AdhocItem
    {
        protected NullableInt32 comment_id;
        protected NullableString comment;

        public AdhocCommentItem() : base()
        {
        }

        public NullableInt32 Comment_id 
        {
            get { return comment_id; }
        }
			
        public NullableString Comment
        {
            get { return comment; }
            // Also rewrites valueAsString, so the shared string form follows the comment text.
            set { comment = value; valueAsString = comment;}
        }

        public override object ValueAsObject
        {
            get { return comment; }
        }
        #region Init
        protected override void ExtInit(XmlNode adhocNode)
        {
            base.ExtInit(adhocNode);

            comment = valueAsString;
        }
        #endregion

    }
}
