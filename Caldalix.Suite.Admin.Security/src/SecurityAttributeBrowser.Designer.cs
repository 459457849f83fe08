namespace Caldalix.Suite.Admin.Security
{
    partial class SecurityAttributeBrowser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

    }
}
