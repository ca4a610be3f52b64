/*
 * Declares the form's state: the Windows Forms controls (split containers, tree view, list views,
 * web browser, toolbars, menus, labels and status strip) and the working values such as source
 * file, destination folder, export format, an Aspose.Email PersonalStorage, a worker thread and
 * lists of folders and messages. The Dispose override releases the designer's component container
 * and then hands off to the base Form.
 */
using Aspose.Email.Outlook;
using Aspose.Email.Outlook.Pst;
using MarkupConverter;
using BrightIdeasSoftware;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace OSTContactConverter
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Makes the debugger step over this method instead of into it.
		/// </summary>
		[DebuggerStepThrough]
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on explicit disposal; on the finalizer path
			// (disposing false) other managed objects may already be finalized, so they are left
			// alone. The null check covers a form where no container was created.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// Runs on both paths so the base Form always frees its own resources.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Anything registered in this container is disposed along with it by the Dispose override.
		/// </summary>
		private IContainer components;

		private SplitContainer SplitContainer1;

		private TreeView TreeView1;

		private SplitContainer SplitContainer2;

		private StatusStrip StatusStrip1;

		private ImageList ImageList1;

		private FolderBrowserDialog FolderBrowserDialog1;

		private OpenFileDialog OpenFileDialog1;

		private SplitContainer SplitContainer4;

		private ListView ListView1;

		/// <summary>
		/// FastObjectListView comes from the ObjectListView library; each OLVColumn field below
		/// describes one of its column types.
		/// </summary>
		private FastObjectListView FastObjectListView1;

		private OLVColumn OLvTo;

		private OLVColumn OLvFrom;

		private OLVColumn OLvSubject;

		private OLVColumn OLvCategories;

		private OLVColumn olvFilesCount;

		private OLVColumn olvSize;

		private Button btnPrev20;

		private Button btnNext20;

		private ToolStripProgressBar ToolStripProgressBar1;

		private ToolStripStatusLabel ToolStripStatusLabel1;
		private WebBrowser WebBrowser1;

		private ToolStripStatusLabel ToolStripStatusLabel2;

		private Panel Panel1;

		private Label Label3;

		private Label Label2;

		private Label Label1;
		private ToolStrip ToolStrip1;

		private ToolStripButton tsmiFileOpen;

		private ToolStripSeparator ToolStripSeparator1;

		private ToolStripButton tsmiFileExport;

		private ToolStripSeparator ToolStripSeparator2;

		private ToolStripButton tsmiContacts;

		private ToolStripSeparator ToolStripSeparator3;

		private ToolStripButton tsmiLicense;

		private ToolStripSeparator ToolStripSeparator5;

		private ToolStripButton tsmiInformation;
		private MenuStrip MenuStrip1;

		private ToolStripMenuItem FileToolStripMenuItem;

		private ToolStripMenuItem fileOpenToolStripMenuItem;

		private ToolStripMenuItem fileExportToolStripMenuItem;

		private ToolStripMenuItem CUPFileToolStripMenuItem;

		private ToolStripMenuItem OptionsToolStripMenuItem;

		private ToolStripMenuItem HelpToolStripMenuItem;

		private ToolStripMenuItem OstTOPstToolStripMenuItem;

		private ToolStripMenuItem ActivateToolStripMenuItem;

		private Label Label5;

		private Label lblCategory;

		private Label Label4;

		private Label Label7;

		private Label Label8;

		private Label Label9;

		private Label Label10;

		private Label lbCvtdCnt;

		private Label lblPSTPath;

		private Label lbAPIVersion;
		private ImageList ImageList2;

		private string sourceFile;

		private string destinationFolder;

		private string exportFormat;

		private string selectedFolder;

		private string tempFolder;

		private string appPath;

		private PersonalStorage pst;

		private ExportOptions exportOptions;

		private ActivationForm activationForm;

		private string currentFolderName;

		/// <summary>
		/// A plain Thread, so any code running on it must not touch these controls directly, since
		/// Windows Forms controls belong to the thread that created them.
		/// </summary>
		private Thread workerThread;

		private string statusText;

		private string errorText;

		private List<TreeNode> treeNodes;

		private ImageList smallImageList;

		private ImageList largeImageList;

		private IconListManager iconListManager;

		private InitSetting initSetting;

		private List<clsFolderList> folderList;

		private List<MapiMessage> messages;

		private List<clsMessageHeader> messageHeaders;

		private clsFolderList currentFolder;

		private string productName;

		private string versionText;

		/// <summary>
		/// The only public field, so code outside the form can read or replace it.
		/// </summary>
		public Lisense lc;
	}
}
