// Written for this build from its caller (SecurityAttributeBrowser.Tree.cs BuildTree): the image list of
// the security attribute tree, one blank 16x16 placeholder image per AdminTreeIcons index.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
	internal class AdminImages
	{
		public static ImageList GetImageList()
		{
			ImageList list = new ImageList();
			list.ImageSize = new Size(16, 16);
			foreach (AdminTreeIcons icon in Enum.GetValues(typeof(AdminTreeIcons)))
			{
				list.Images.Add(icon.ToString(), new Bitmap(16, 16));
			}
			return list;
		}
	}
}
