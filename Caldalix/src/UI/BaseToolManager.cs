using System;

namespace Caldalix.UI
{
    /// <summary>
    /// Subclasses are expected to set toolType; the base class leaves it null.
    /// </summary>
    public abstract class BaseToolManager
    {
        protected Type toolType;
        protected object toolSource;

        public BaseToolManager()
        {
        }

        /// <summary>
        /// Virtual so managers can react when the source changes; overrides should still store it
        /// here.
        /// </summary>
        public virtual void SetToolSource(object toolSource)
        {
            this.toolSource = toolSource;
        }

        public System.Type ToolType
        {
            get { return toolType; }
        }


        /// <summary>
        /// Generic fallback caption used when a manager does not override it.
        /// </summary>
        public virtual string ToolCaption
        {
            get { return("Tool"); }
        }

        /// <summary>
        /// Allows a manager to initialize the properties on a tool before the tool
        /// is opened.
        /// </summary>
        /// <param name="tool"></param>
        public virtual void InitTool(ITool tool)
        {
        }

    }
}
