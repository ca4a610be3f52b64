/*
 * Groups what belongs to one folder: its folderInfo, matching tree node, messages, header list and
 * full path, each as a plain get/set property over a private field.
 */
using Aspose.Email.Outlook.Pst;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email.Outlook;

namespace OSTContactConverter
{
    public class clsFolderList
    {

        private FolderInfo _folderInfo;
        private TreeNode _treenode;
        /// <summary>
        /// The message and header lists start null; nothing here creates them until a caller
        /// assigns one.
        /// </summary>
        private List<MapiMessage> _messagelist;
        private List<clsMessageHeader> _msgheaderlist;
        private string _fullpath;
        public FolderInfo folderInfo { get { return _folderInfo; } set { _folderInfo = value; } }
        public TreeNode TreeNode { get { return _treenode; } set { _treenode = value; } }
        public List<MapiMessage> MessageList { get { return _messagelist; } set { _messagelist = value; } }
        public List<clsMessageHeader> MessageHeaderList { get { return _msgheaderlist; } set { _msgheaderlist = value; } }
        public string FullPath { get { return _fullpath; } set { _fullpath = value; } }


    }
}
