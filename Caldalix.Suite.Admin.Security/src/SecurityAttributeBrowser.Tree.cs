/*
 * Rebuilds the tree view from the nested securityGroups hashtable, producing program, attribute
 * group, security attribute and security group levels. Expanded nodes are recorded before the tree
 * is cleared and reopened after it is refilled. Attribute and security group nodes carry their
 * objects in Tag, and an empty table yields a single placeholder node.
 */
using System.Collections;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Summary description for SecurityAttributeBrowser.
	/// </summary>
	public partial class SecurityAttributeBrowser
	{
        private void BuildTree()
        {
            Tree.BeginUpdate();
            AdminUtil.SetCursor(this, Cursors.WaitCursor);
            // Expansion state must be captured before Nodes.Clear, since clearing discards it.
            ArrayList expandedNodes = new ArrayList();
            AdminUtil.TreeView_GetExpandedNodes(Tree.Nodes, expandedNodes);
            Tree.Nodes.Clear();
            Tree.ImageList = AdminImages.GetImageList();
            // Hashtable enumeration order is unspecified, so sibling node order can differ between
            // rebuilds.
            foreach (DictionaryEntry entryProgram in securityGroups)
            {
                ProgramAttributeGroup programGroup = (ProgramAttributeGroup)entryProgram.Key;
                TreeNode nodeProgram = new TreeNode(programGroup.ToString(), (int)AdminTreeIcons.Program, (int)AdminTreeIcons.Program);
                Tree.Nodes.Add(nodeProgram);
                Hashtable attributeAttributeTable = (Hashtable)entryProgram.Value;
                foreach (DictionaryEntry entryAttributeGroup in attributeAttributeTable)
                {
                    AttributeGroup attributeGroup = (AttributeGroup)entryAttributeGroup.Key;
                    TreeNode nodeAttributeGroup = new TreeNode(programGroup.GroupName, (int)AdminTreeIcons.Program, (int)AdminTreeIcons.Program);
                    nodeProgram.Nodes.Add(nodeAttributeGroup);
                    Hashtable attributeTable = (Hashtable)entryAttributeGroup.Value;
                    foreach (DictionaryEntry entrySecurityAttribute in attributeTable)
                    {
                        SecurityAttribute attribute = (SecurityAttribute)entrySecurityAttribute.Key;
                        TreeNode nodeSecurityAttribute = new TreeNode(attribute.ToString(), (int)AdminTreeIcons.Security, (int)AdminTreeIcons.Security);
                        nodeSecurityAttribute.Tag = attribute;
                        nodeAttributeGroup.Nodes.Add(nodeSecurityAttribute);
                        Hashtable securityGroupTable = (Hashtable)entrySecurityAttribute.Value;
                        // Only the keys of the innermost table are used; its values are ignored
                        // here.
                        foreach (DictionaryEntry entrySecurityValues in securityGroupTable)
                        {
                            SecurityGroup securityGroup = (SecurityGroup)entrySecurityValues.Key;
                            TreeNode nodeSecurityGroup = new TreeNode(securityGroup.GroupValue.ToString(), (int)AdminTreeIcons.SecurityGroup, (int)AdminTreeIcons.SecurityGroup);
                            // This writes to the shared SecurityGroup object, so the owning
                            // program is stored on the data itself, not only on the node.
                            securityGroup.Program = programGroup.Program;
                            nodeSecurityGroup.Tag = securityGroup;
                            nodeSecurityAttribute.Nodes.Add(nodeSecurityGroup);
                        }
                    }
                }
            }
            // Restoring runs before the placeholder is added, so the placeholder node never takes
            // part in restoring expansion.
            AdminUtil.TreeView_RestoreState(Tree.Nodes, expandedNodes);
            if (securityGroups.Count == 0)
                Tree.Nodes.Add(new TreeNode("NONE", (int)AdminTreeIcons.Empty, (int)AdminTreeIcons.Empty));
            AdminUtil.SetCursor(this, Cursors.Default);
            Tree.EndUpdate();
        }

		private SecurityAttributeGuiMgr	saGuiMgr;
		/// <summary>
		/// Expected shape: ProgramAttributeGroup keys map to tables keyed by AttributeGroup, then
		/// SecurityAttribute, then SecurityGroup; BuildTree casts each level and needs this shape.
		/// </summary>
		private Hashtable				securityGroups;		// Security Groups
        
	}
}
