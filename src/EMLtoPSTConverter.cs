using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security.Permissions;
using Redemption;
using CustomControls;


namespace EMLtoPSTConverter
{
	/// <summary>
	/// Summary description for IconReader.
	/// </summary>
	public class IconReader
	{
		/// <summary>
		/// Options to specify the size of icons to return
		/// </summary>
		public enum IconSize
		{
			Large = 0,
			Small = 1
		}
		/// <summary>
		/// Options to specify whether folders should be in the open or closed state
		/// </summary>
		public enum FolderType
		{
			Open = 0,
			Closed = 1
		}

		/// <summary>
		/// Returns an icon for a given file - indicated by the name parameter.
		/// </summary>
		/// <param name="name">Pathname for file.</param>
		/// <param name="size">Large or small</param>
		/// <param name="linkOverlay">Whether to include the link icon</param>
		/// <returns>System.Drawing.Icon</returns>
		public static Icon GetFileIcon(string name, IconReader.IconSize size, 
			bool linkOverlay)
		{
			Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
			// With SHGFI_USEFILEATTRIBUTES the shell works from the name and the attribute alone,
			// so the file does not have to exist.
			uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;		
			
			// Flags are combined with += rather than |. This only works because each bit is added
			// at most once and none overlap. SHGFI_LARGEICON is 0, so adding it changes nothing.
			if (true == linkOverlay) flags += Shell32.SHGFI_LINKOVERLAY;
			
			/// Check the size specified for return.
			if (IconReader.IconSize.Small == size)
				flags += Shell32.SHGFI_SMALLICON; 
			else
				flags += Shell32.SHGFI_LARGEICON; 
		
			Shell32.SHGetFileInfo(name,
				Shell32.FILE_ATTRIBUTE_NORMAL,
				ref shfi, 
				(uint)Marshal.SizeOf(shfi),
				flags);

			// Copy (clone) the returned icon to a new object, thus allowing us to clean-up properly
			Icon icon = (Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
			// The clone keeps its own copy, and Icon.FromHandle does not take ownership. The
			// shell's handle must therefore be freed here, or it leaks on every call.
			User32.DestroyIcon(shfi.hIcon);		// Cleanup
			return icon;
		}
		/// <summary>
		/// Used to access system folder icons.
		/// </summary>
		/// <param name="size">Specify large or small icons.</param>
		/// <param name="folderType">Specify open or closed FolderType.</param>
		/// <returns>System.Drawing.Icon</returns>
		public static Icon GetFolderIcon(IconReader.IconSize size, IconReader.FolderType folderType)
		{
			uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;

			if (FolderType.Open == folderType)
				flags += Shell32.SHGFI_OPENICON;
		
			if (IconReader.IconSize.Small == size)
				flags += Shell32.SHGFI_SMALLICON; 
			
			else
				flags += Shell32.SHGFI_LARGEICON; 

			// Get the folder icon
			Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
			// A null path with the directory attribute asks for the generic folder icon, not for
			// any particular folder.
			Shell32.SHGetFileInfo(null,
				Shell32.FILE_ATTRIBUTE_DIRECTORY,
				ref shfi, 
				(uint)Marshal.SizeOf(shfi),
				flags);

			Icon.FromHandle(shfi.hIcon);		// Load the icon from an HICON handle

			// Now clone the icon, so that it can be successfully stored in an ImageList
			Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			User32.DestroyIcon(shfi.hIcon);		// Cleanup
			return icon;
		}
		#region Constructors
		public IconReader()
		{
		}
		#endregion
	}
	#region public class Shell32
	/// <summary>
	/// Wraps necessary functions imported from Shell32.DLL.
	/// </summary>
	public class Shell32
	{
		public const uint SHGFI_ICON = 0x000000100;
		public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
		public const uint SHGFI_LINKOVERLAY = 0x000008000;
		public const uint SHGFI_SMALLICON = 0x000000001;
		public const uint SHGFI_LARGEICON = 0x000000000;
		public const uint SHGFI_OPENICON = 0x000000002;
		public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
		public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;

		/// <summary>
		/// The field order and the 260 and 80 character buffers must match the native SHFILEINFO,
		/// because Marshal.SizeOf of this struct is passed as its size.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		}

		[DllImport("shell32.dll")]
		public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
	}
	#endregion
    #region public class User32
    /// <summary>
	/// Wraps necessary functions imported from User32.DLL.
    /// </summary>
	public class User32
	{
		[DllImport("user32.dll")]
		public static extern int DestroyIcon(IntPtr hIcon);
		#region Constructors
		public User32()
		{
		}
		#endregion
	}
	#endregion
	
	/// <summary>
	/// Summary description for ListOfFolder.
	/// </summary>
	public class WLM_FOLDERs
	{
		public string first;
		public string second;
		public WLM_FOLDERs Next;
		#region Constructors
		public WLM_FOLDERs()
		{
		}
		#endregion
	}
	/// <summary>
	/// Summary description for WLM_FOLDERlist.
	/// </summary>
	public class ListOfFolder
	{
		private int count;
		public WLM_FOLDERs Head;
		#region Constructors
		public ListOfFolder()
		{
			count = 0;
			Head = null;
		}
		#endregion
		#region Properties
		public int Count
		{
			get { return count; }
		}
		#endregion
		/// <summary>
		/// Pushes onto the front, so Retrieve(0) is the newest item. Returns the count before the
		/// increment, so the first Add returns 0.
		/// </summary>
		public int Add(WLM_FOLDERs NewItem)
		{
			NewItem.Next = Head;
			Head = NewItem;
			return count++;
		}
		public WLM_FOLDERs Retrieve(int Position)
		{
			WLM_FOLDERs tmp = Head;

			// A negative position returns Head, and a position past the end returns null.
			for (int i = 0; (i < Position) && (tmp != null); tmp = tmp.Next, i++);

				return tmp;
		}
		public bool Delete()
		{
			if (Head == null)
				return false;

			// Delete always removes the newest item, the head. On an empty list it returns false
			// and the count stays unchanged.
			Head = Head.Next;

			count--;
			return true;
		}

	}
}
