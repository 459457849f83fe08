/*
 * Holds one output definition and loads it from two sources. InternalInit reads the inherited
 * values dictionary and sets a field only when its key is present. InitFromXmlTemplateFile reads
 * the first matching element under a report element in a template file, and it also fills the
 * file-name properties that the dictionary never supplies. Four properties carry
 * ExcludeFromSnapshot. The two-argument Equals offers a loose match on type code, file type and
 * path.
 */
using System;
using System.Xml;
using System.Xml.Xsl;


using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for Output.
	/// </summary>
	public class Output : DataItem
	{
		private NullableInt32  output_id; 
		private NullableString outputName; 
		private NullableInt32  outputCategory_id;

        /// <summary>
        /// Filled from a template file or by a caller; InternalInit reads no description key for
        /// it.
        /// </summary>
        private NullableString outputCategory_desc; 
		private NullableString outputType_cd; 
		private NullableString outputFileName; 
		private NullableString outputFileType; 
		private NullableString outputPath; 
		private NullableString namingConvention; 
		private NullableString description; 
		private NullableString required; 
        private NullableString widgetCompatible;

        private NullableInt32 outputTemplate_id;
		private NullableInt32  outputForm_id;
		private NullableInt32  program_id;

		private NullableString versionNumber;
		private NullableDateTime versionDate;

		private NullableInt32 outputType_cat;
		
		private NullableInt32 hdTemplate_id;

        /// <summary>
        /// Assigned only through the Access property; nothing in this class loads it.
        /// </summary>
        private Caldalix.IExtBindingList access;

        /// <summary>
        /// Set only through its property; neither loader reads it.
        /// </summary>
        private NullableString templateName;
        /// <summary>
        /// These three plain strings are filled only by InitFromXmlTemplateFile or by callers;
        /// included is set only by callers.
        /// </summary>
        private string hdFileName;
        private NullableString included;
        private string outputFormFileName;
        private string sourceFileName;

		
		
		public Output() : base()
		{			
		}
		
		public NullableInt32 Output_id
		{
			get { return output_id; }
			set{ output_id = value; }
		}      
       
		public NullableString OutputName
		{
			get { return outputName; }
			set{ outputName = value;}
		}
		public NullableInt32 OutputCategory_id
		{
			get { return outputCategory_id; }
			set{ outputCategory_id = value;}
		}

        public NullableString OutputCategory_Desc
        {
            get { return outputCategory_desc; }
            set { outputCategory_desc = value; }
        }
		public NullableString OutputType_cd 
		{
			get { return outputType_cd; }
			set{ outputType_cd = value;}
		}
		public NullableString OutputFileName  
		{
			get { return outputFileName; }
			set{ outputFileName = value;}
		}
        
        public NullableString OutputFileType  
		{
			get { return outputFileType; }
			set{ outputFileType = value;}
		}

        public NullableString OutputPath
        {
            get { return outputPath; }
            set { outputPath = value; }
        }
        public NullableString NamingConvention
		{
			get { return namingConvention; }
			set{ namingConvention = value;}
		}
        public NullableString Description
		{
			get { return description; }
			set{ description = value;}
		}
        public NullableString WidgetCompatible
        {
            get { return widgetCompatible; }
            set { widgetCompatible = value; }
        }
        public NullableString Required
		{
			get { return required; }
			set{ required = value;}
		}
		public NullableInt32 OutputTemplate_id
		{
			get { return outputTemplate_id; }
			set{ outputTemplate_id = value;}
		}
		public NullableInt32 OutputForm_id
		{
			get { return outputForm_id; }
			set{ outputForm_id = value;}
		}
		public NullableInt32 Program_id
		{
			get { return program_id; }
			set{ program_id = value;}
		}

		public NullableString VersionNumber
		{
			get { return versionNumber; }
			set { versionNumber = value;}
		}
		public NullableDateTime VersionDate
		{
			get { return versionDate; }
			set { versionDate= value;}
		}

		public NullableInt32 OutputType_cat
		{
			get { return outputType_cat; }
			set { outputType_cat = value;}
		}

		public NullableInt32 HdTemplate_id
		{
			get { return hdTemplate_id; }
			set {hdTemplate_id = value;}
		}

        public Caldalix.IExtBindingList Access
        { 
            get { return access; }
            set { access = value;}
        }

        public NullableString TemplateName
        {
            get { return templateName; }
            set { templateName = value;}
        }

        /// <summary>
        /// This property and the three below it carry ExcludeFromSnapshot, and none of the four is
        /// loaded by InternalInit.
        /// </summary>
        [ExcludeFromSnapshot()]
        public string HDFileName
        {
            get { return hdFileName; }
            set { hdFileName = value; }
        }

        [ExcludeFromSnapshot()]
        public NullableString Included
        {
            get { return included; }
            set { included = value; }
        }

        [ExcludeFromSnapshot()]
        public string OutputFormFileName
        {
            get { return outputFormFileName; }
            set { outputFormFileName = value; }
        }
        [ExcludeFromSnapshot()]
        public string SourceFileName
        {
            get { return sourceFileName; }
            set { sourceFileName = value; }
        }
        //______________________________________________________________
        // Load

        public bool Equals(object obj, bool compareLoosely)
        {
            // With compareLoosely false, the call defers to the one-argument Equals; in loose mode
            // a non-Output argument gives false.
            if (!compareLoosely) return Equals(obj);
            if (!(obj is Output)) return false;

            Output output = (Output)obj;

            // The loose match ignores ids and names: outputs with the same OutputType_cd,
            // OutputFileType and OutputPath count as equal even if their Output_id values are 3
            // and 8.
            bool retval =  outputType_cd.Equals(output.outputType_cd)
                && outputFileType.Equals(output.outputFileType)
                && outputPath.Equals(output.outputPath);

            return retval;
        }

        protected override void InternalInit()
        {
            base.InternalInit();

            // Each field changes only when its key is present, so absent keys keep earlier values.
            // A present numeric value such as "12" becomes 12, and a present key holding a null
            // string becomes 0. OutputCategory_Desc and TemplateName have no key here.
            if (values.Contains("OUTPUT_ID")) output_id = (NullableInt32)Convert.ToInt32((string)values["OUTPUT_ID"]);

            if (values.Contains("OUTPUTNAME")) outputName = (NullableString)(string)values["OUTPUTNAME"];
            if (values.Contains("OUTPUTCATEGORY_ID")) outputCategory_id = (NullableInt32)Convert.ToInt32((string)values["OUTPUTCATEGORY_ID"]);
            if (values.Contains("OUTPUTTYPE_CD")) outputType_cd = (NullableString)(string)values["OUTPUTTYPE_CD"];
            if (values.Contains("OUTPUTFILENAME")) outputFileName = (NullableString)(string)values["OUTPUTFILENAME"];
            if (values.Contains("OUTPUTFILETYPE")) outputFileType = (NullableString)(string)values["OUTPUTFILETYPE"];
            if (values.Contains("OUTPUTPATH")) outputPath = (NullableString)(string)values["OUTPUTPATH"];
            if (values.Contains("NAMINGCONVENTION")) namingConvention = (NullableString)(string)values["NAMINGCONVENTION"];
            if (values.Contains("DESCRIPTION")) description = (NullableString)(string)values["DESCRIPTION"];
            if (values.Contains("REQUIRED")) required = (NullableString)(string)values["REQUIRED"];
            if (values.Contains("OUTPUTTEMPLATE_ID")) outputTemplate_id = (NullableInt32)Convert.ToInt32((string)values["OUTPUTTEMPLATE_ID"]);
            if (values.Contains("OUTPUTFORM_ID")) outputForm_id = (NullableInt32)Convert.ToInt32((string)values["OUTPUTFORM_ID"]);
            if (values.Contains("PROGRAM_ID")) program_id = (NullableInt32)Convert.ToInt32((string)values["PROGRAM_ID"]);
            if (values.Contains("VERSIONNUMBER")) versionNumber = (NullableString)(string)values["VERSIONNUMBER"];
            // Convert.ToDateTime parses with the current culture, so the same text can yield
            // different dates on differently configured machines; a null string gives
            // DateTime.MinValue.
            if (values.Contains("VERSIONDATE")) versionDate = (NullableDateTime)Convert.ToDateTime((string)values["VERSIONDATE"]);
            if (values.Contains("OUTPUTTYPE_CAT")) outputType_cat = (NullableInt32)Convert.ToInt32((string)values["OUTPUTTYPE_CAT"]);
            if (values.Contains("HDTEMPLATE_ID")) hdTemplate_id = (NullableInt32)Convert.ToInt32((string)values["HDTEMPLATE_ID"]);
            if (values.Contains("WIDGETCOMPATIBLE")) widgetCompatible = (NullableString)(string)values["WIDGETCOMPATIBLE"];
           
        }

        public void InitFromXmlTemplateFile(string xmlTemplatePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Load runs before any field changes, so a missing or malformed file throws and leaves
            // the object untouched, including sourceFileName.
            xmlDoc.Load(xmlTemplatePath);
            sourceFileName = xmlTemplatePath;

            // Each //report/... query returns the first matching element anywhere in the document;
            // an absent element leaves its property unchanged.
            XmlNode xmlNode = xmlDoc.SelectSingleNode("//report/Output_ID");
            // Numeric and date elements are parsed only when the helper check on their text does
            // not give null, so an empty element leaves the value as it was.
            if (xmlNode != null && ZenvitiaUtil.EmptyStringToNull(xmlNode.InnerText) != null)
            {
                // NullableInt32.Parse receives the raw element text; for example, "105" gives 105.
                this.Output_id = NullableInt32.Parse(xmlNode.InnerText);
            }

            xmlNode = xmlDoc.SelectSingleNode("//report/OutputName");
            // Text elements are copied as they are, so an empty element sets an empty string
            // rather than leaving the old value.
            if (xmlNode != null) this.OutputName = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/OutputCategory_ID");
            if (xmlNode != null && ZenvitiaUtil.EmptyStringToNull(xmlNode.InnerText) != null)
            {
                this.OutputCategory_id = NullableInt32.Parse(xmlNode.InnerText);
            }

            xmlNode = xmlDoc.SelectSingleNode("//report/OutputCategory_Desc");
            if (xmlNode != null) this.OutputCategory_Desc = xmlNode.InnerText;

            // The element here is OutputType_CD while the dictionary key is OUTPUTTYPE_CD; each
            // loader uses its own spelling.
            xmlNode = xmlDoc.SelectSingleNode("//report/OutputType_CD");
            if (xmlNode != null) this.OutputType_cd = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/OutputFileName");
            if (xmlNode != null) this.OutputFileName = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/OutputFileType");
            if (xmlNode != null) this.OutputFileType = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/OutputPath");
            if (xmlNode != null) this.OutputPath = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/NamingConvention");
            if (xmlNode != null) this.NamingConvention = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/Description");
            if (xmlNode != null) this.Description = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/Required");
            if (xmlNode != null) this.Required = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/OutputTemplate_ID");
            if (xmlNode != null && ZenvitiaUtil.EmptyStringToNull(xmlNode.InnerText) != null)
            {
                this.OutputTemplate_id = NullableInt32.Parse(xmlNode.InnerText);
            }

            xmlNode = xmlDoc.SelectSingleNode("//report/HDTemplate_ID");
            if (xmlNode != null && ZenvitiaUtil.EmptyStringToNull(xmlNode.InnerText) != null)
            {
                this.HdTemplate_id = NullableInt32.Parse(xmlNode.InnerText);
            }

            xmlNode = xmlDoc.SelectSingleNode("//report/Program_ID");
            if (xmlNode != null && ZenvitiaUtil.EmptyStringToNull(xmlNode.InnerText) != null)
            {
                this.Program_id = NullableInt32.Parse(xmlNode.InnerText);
            }

            // These two elements fill the plain-string file-name properties that InternalInit
            // never touches.
            xmlNode = xmlDoc.SelectSingleNode("//report/HD_FileName");
            if (xmlNode != null) this.HDFileName = xmlNode.InnerText;

            xmlNode = xmlDoc.SelectSingleNode("//report/OutputForm_FileName");
            if (xmlNode != null) this.OutputFormFileName = xmlNode.InnerText;

            // XPath matching is case-sensitive, so these two elements must be spelled in upper
            // case in the template, unlike the others.
            xmlNode = xmlDoc.SelectSingleNode("//report/VERSIONNUMBER");
            if (xmlNode != null) this.VersionNumber = xmlNode.InnerText;


            xmlNode = xmlDoc.SelectSingleNode("//report/VERSIONDATE");
            if (xmlNode != null && ZenvitiaUtil.EmptyStringToNull(xmlNode.InnerText) != null)
            {
                // The template date goes through NullableDateTime.Parse, whereas InternalInit uses
                // Convert.ToDateTime.
                this.VersionDate = NullableDateTime.Parse(xmlNode.InnerText);
            }

            xmlNode = xmlDoc.SelectSingleNode("//report/WidgetCompatible");
            // This writes the field directly; if the element is absent, the field keeps its
            // earlier value.
            if(xmlNode != null)  this.widgetCompatible = xmlNode.InnerText;
            // Example: an empty WidgetCompatible element, or a field still null after the lookup,
            // ends as "F", while "T" is kept.
            if(this.widgetCompatible.IsNull || this.widgetCompatible.IsEmpty)
            {
                this.widgetCompatible = "F";
            }
        }


        
        
    }
}
