/*
 * Runs a launcher that updates and starts a desktop IDE. The one-shot timer fires after the form
 * loads. If a process named Blueprint is already running, it brings that window forward and
 * closes. Otherwise it checks the .NET Framework and, if needed, downloads and runs its installer.
 * It then loads the local IDE version XML and walks the IDE items by number, asking the server
 * about each one; an outdated item is downloaded as a zip, unzipped, copied into the startup IDE1
 * folder, and the walk resumes from the download-completed handler. Once the counter passes 3, it
 * saves the versions, launches IDE1\blueprint.exe with the start arguments and closes the form.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarroTix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One-shot trigger for the whole update chain: InitData sets a 1000 ms interval,
        /// Form1_Load starts it and the tick stops it at once, so the checks run once, about a
        /// second after the form is shown.
        /// </summary>
        private Timer objTimer;

        /// <summary>
        /// Framework installer download client, created only on the first tick that finds the
        /// framework missing; strDNFile is the saved installer path that the completion handler
        /// passes on to RunSetup.
        /// </summary>
        private WebClient MyWebClient = null;
        private string strDNFile = string.Empty;

        /// <summary>
        /// Number of the IDE item being checked. It starts at 0 and is pre-incremented before each
        /// check, so the first item checked is "1"; a value above 3 ends the walk.
        /// </summary>
        private int iCurrentCheckIDENumber = 0;
        /// <summary>
        /// Loaded from Config\IDEVersion.xml. Item versions are changed in place during the walk
        /// and written back only when the walk finishes.
        /// </summary>
        private IDEObject objIDE = null;
        private IDEItem objCurrentIDEItem = null;
        /// <summary>
        /// A single client is reused for every IDE download; its handlers are attached once, when
        /// it is created.
        /// </summary>
        private WebClient objWCIDE = null;
        /// <summary>
        /// Set by UdpataVersion and read by objWCIDE_DownloadFileCompleted, so only one IDE
        /// download can be in flight at a time without the paths being overwritten.
        /// </summary>
        private string strPath = string.Empty;
        private string strToPath = string.Empty;

        /// <summary>
        /// Status texts picked by index: 1 up to date, 2 new version found, 3 checking Framework, 4
        /// updating Framework, 5 installing Framework 4.0.
        /// </summary>
        private string[] strIDE = new string[] { "检测版本...", "当前版本已是最新版本", "检测到有新版本", "检测Framework环境", "更新Framework版本...", "安装Framework4.0..." };
        /// <summary>
        /// Index 0 is shown before the Framework-to-IDE handoff, 1 while an IDE download runs, and
        /// 2 when the walk finishes.
        /// </summary>
        private string[] strIDE1 = new string[] { "准备更新蓝图报表管理工具...", "正在更新蓝图报表管理工具...", "蓝图报表管理工具更新完成" };
        private string[] strIDE2 = new string[] { "准备更新蓝图集成IDE...", "正在更新蓝图集成IDE...", "蓝图集成IDE更新完成" };
        private string[] strIDE3 = new string[] { "准备更新蓝图定义IDE...", "正在更新蓝图定义IDE...", "蓝图定义IDE更新完成" };

        #region 窗口大小及位置管理
        /// <summary>
        /// Used by SearchWindow to find an already running window by its exact title and bring it
        /// back to the front.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
        private static extern int SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int Width, int Height, int flags);
        [DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        #endregion
        /// <summary>
        /// ReleaseCapture and SendMessage together let the borderless form be dragged; see
        /// Form1_MouseDown.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        public Form1()
        {
            InitializeComponent();

            // Sets the shared paths, the base URL and the timer, and creates the working folders
            // before Load starts the timer.
            InitData();
        }

        /// <summary>
        /// 首次运行自动检测客户端版本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objTimer_Tick(object sender, EventArgs e)
        {
            // Any exception stops the chain with message 7; nothing retries.
            try
            {
                // Stopped first so later ticks cannot restart the checks while downloads are still
                // running; no shown code starts it again.
                this.objTimer.Stop();

                // A matching process means no update is attempted at all; the running window is
                // brought forward and this form closes.
                if (CheckBluePrintRun())
                {
                    SearchWindow();
                    this.Close();
                    return;
                }

                UpdataMsg(strIDE[3]);
                if (!StaticFunction.CheckFrameworkVersion())
                {
                    // The null check keeps a second call from starting a second installer
                    // download.
                    if (MyWebClient == null)
                    {
                        // Saved under downloadTmp, which InitData creates beforehand.
                        strDNFile = Path.Combine(ConstObject.strSysDocment, string.Format("blueprint\\downloadTmp\\{0}", "dotNetFx40_Full_x86_x64.exe"));

                        Uri address = new Uri(string.Format("{0}/update/down?modelName={1}&version=1", ConstObject.strBaseURL, "framework"));
                        MyWebClient = new WebClient();

                        // Handlers are attached before the download starts so that no progress or
                        // completion event is missed.
                        MyWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(MyWebClient_DownloadFileCompleted);
                        MyWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(MyWebClient_DownloadProgressChanged);

                        // Specify a path and file name to save files to.
                        MyWebClient.DownloadFileAsync(address, strDNFile);
                    }

                    // DownloadFileAsync returns at once, so this text appears while the download
                    // runs; the chain continues in MyWebClient_DownloadFileCompleted.
                    UpdataMsg(strIDE[4]);
                }
                else
                {
                    // The Framework is already present, so the IDE version walk starts directly.
                    CheckMilaNixIDEVersion();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息7：{0}", ex.Message));
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.objTimer.Start();
        }

        /// <summary>
        /// Only replaces the label text. The WebClient events that call it are raised through the
        /// WinForms synchronization context on the UI thread.
        /// </summary>
        private void UpdataMsg(string strMSG)
        {
            lblmsg.Text = strMSG;
        }

        #region 更新IDE操作

        /// <summary>
        /// 更新IDE版本
        /// </summary>
        private void UdpataVersion(string strVersion, string strIDEName)
        {
            // Download errors raised here show message 10, and the walk does not advance.
            try
            {
                if (objWCIDE == null)
                {
                    objWCIDE = new WebClient();
                    objWCIDE.DownloadFileCompleted += new AsyncCompletedEventHandler(objWCIDE_DownloadFileCompleted);
                    objWCIDE.DownloadProgressChanged += new DownloadProgressChangedEventHandler(objWCIDE_DownloadProgressChanged);
                }

                // The model name is always "pcide"; the version asked for is the one the server
                // reported, not the local one.
                string strStr = string.Format("{0}/update/down?modelName={1}&version={2}", ConstObject.strBaseURL, "pcide", strVersion);
                // The zip is named after strIDEName, the item's key plus its name; for example,
                // key "ide" with name "1" gives downloadTmp\ide1.zip.
                strPath = Path.Combine(ConstObject.strSysDocment, string.Format("blueprint\\downloadTmp\\{0}.zip", strIDEName));
                // The install target is the startup IDE1 folder for every item.
                strToPath = Path.Combine(ConstObject.strApplicationStartPath, "IDE1");

                pBar.Value = 0;
                pBar.Maximum = 100;
                // Returns immediately; objWCIDE_DownloadFileCompleted unpacks the zip and advances
                // the walk.
                objWCIDE.DownloadFileAsync(new Uri(strStr), strPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息10：{0}", ex.Message));
            }
        }

        private void objWCIDE_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // ProgressPercentage runs from 0 to 100, which matches the Maximum of 100 set
                // before the download.
                this.pBar.Value = e.ProgressPercentage;
                lblprocess.Text = "已经下载" + e.BytesReceived.ToString() + " 字节，全部共有" + e.TotalBytesToReceive.ToString() + "字节";
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息9：{0}", ex.Message));
            }
        }

        private void objWCIDE_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // On a failed download the application exits, and the counter and saved versions stay
            // as they were.
            if (e.Error != null)
            {
                MessageBox.Show("下载操作出现异常，请检查网络状态后重试");
                Application.Exit();
                return;
            }

            try
            {
                // The zip is unpacked into a staging folder under Documents first. The target is
                // deleted only after that, then filled by copying from staging.
                string strStrTemp = Path.Combine(ConstObject.strSysDocment, "blueprint\\IDE1");
                StaticFunction.UnZip(strPath, strStrTemp);
                //删除文件夹目录
                StaticFunction.DeleteFolder(strToPath);
                CopyFloderOperate(strStrTemp, strToPath);
                // Pre-incrementing moves on to the next item number and re-enters the walk. This
                // is how the recursive check continues across asynchronous downloads.
                CheckIDEItemVersionByNumber(++iCurrentCheckIDENumber);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息6：{0}", ex.Message));
            }
        }

        /// <summary>
        /// Deletes any existing target, then copies with overwrite. A missing source copies nothing
        /// and raises no error; other failures show message 5, and the caller goes on to the next
        /// file.
        /// </summary>
        private void CopyFileOperate(string strScrPath, string strDesPath)
        {
            try
            {
                if (File.Exists(strDesPath))
                {
                    File.Delete(strDesPath);
                }
                if (File.Exists(strScrPath))
                {
                    File.Copy(strScrPath, strDesPath, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息5：{0}", ex.Message));
            }
        }

        private void CreatDirectory(string strPath)
        {
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
        }

        /// <summary>
        /// Mirrors the tree recursively, files before subfolders. A failure is caught at its own
        /// level with message 4, so the parent call carries on with the remaining siblings.
        /// </summary>
        private void CopyFloderOperate(string strScrPath, string strDesPath)
        {
            try
            {
                CreatDirectory(strDesPath);
                DirectoryInfo objDirectroyInfo = new DirectoryInfo(strScrPath);

                foreach (FileInfo fileInfo in objDirectroyInfo.GetFiles())
                {
                    CopyFileOperate(fileInfo.FullName, Path.Combine(strDesPath, Path.GetFileName(fileInfo.FullName)));
                }

                foreach (DirectoryInfo directoryInfo in objDirectroyInfo.GetDirectories())
                {
                    // Path.GetFileName on the bare folder name returns that name unchanged, so the
                    // subfolder keeps its name under the destination.
                    CopyFloderOperate(directoryInfo.FullName, Path.Combine(strDesPath, Path.GetFileName(directoryInfo.Name)));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息4：{0}", ex.Message));
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //获取本地路径
            ConstObject.strSysDocment = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            ConstObject.strApplicationStartPath = Application.StartupPath;
            // Reads BaseURL from the app config and falls back to the built-in default when the
            // key is absent.
            ConstObject.strBaseURL = System.Configuration.ConfigurationManager.AppSettings["BaseURL"] ?? "https://update.example/blueprint";

            objTimer = new Timer();
            objTimer.Interval = 1000;
            objTimer.Tick += new EventHandler(objTimer_Tick);

            // Creates the Documents tree (downloadTmp for downloads, IDE1 for unzip staging) and
            // the startup IDE1, Config and Image folders used later.
            string strStr = Path.Combine(ConstObject.strSysDocment, @"blueprint");
            CreatDirByPath(strStr);

            strStr = Path.Combine(ConstObject.strSysDocment, @"blueprint\downloadTmp");
            CreatDirByPath(strStr);

            strStr = Path.Combine(ConstObject.strSysDocment, @"blueprint\IDE1");
            CreatDirByPath(strStr);

            strStr = Path.Combine(ConstObject.strSysDocment, @"blueprint\Config");
            CreatDirByPath(strStr);


            strStr = Path.Combine(ConstObject.strSysDocment, @"blueprint\Image");
            CreatDirByPath(strStr);

            strStr = Path.Combine(ConstObject.strApplicationStartPath, @"IDE1");
            CreatDirByPath(strStr);


            strStr = Path.Combine(ConstObject.strApplicationStartPath, @"Config");
            CreatDirByPath(strStr);

            strStr = Path.Combine(ConstObject.strApplicationStartPath, @"Image");
            CreatDirByPath(strStr);
        }

        private void CreatDirByPath(string strPath)
        {
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
        }

        /// <summary>
        /// 检查蓝图集成开发工具
        /// </summary>
        private bool CheckBluePrintRun()
        {
            // Compares ProcessName, the name without ".exe", by exact case-sensitive match, and
            // stops at the first hit.
            bool blnFlag = false;
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                if (process.ProcessName == "Blueprint")
                {
                    blnFlag = true;
                    break;
                }
            }
            return blnFlag;
        }

        private void DownloadFrameworkFile()
        {
            try
            {
                // A missing installer file or a failed run both land in the else branch; the walk
                // then never starts, and only the message is shown.
                if (RunSetup(strDNFile))
                {
                    UpdataMsg(strIDE1[0]);
                    CheckMilaNixIDEVersion();
                }
                else
                {
                    MessageBox.Show("请正确安装Framework 4环境后重试");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息11：{0}", ex.Message));
            }
        }


        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="objItem"></param>
        private void UpdataOperateButton(IDEItem objItem)
        {
            // Each of the names "1", "2" and "3" enables btnIDE1; any other name leaves the
            // buttons unchanged.
            switch (objItem.strName)
            {
                case "1":
                    this.btnIDE1.Enabled = true;
                    break;
                case "2":
                    this.btnIDE1.Enabled = true;
                    break;
                case "3":
                    this.btnIDE1.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 检查IDE版本号(递归调用)
        /// </summary>
        private void CheckIDEItemVersionByNumber(int iIDENum)
        {
            // One pass covers the items in list order, and the number only moves forward. Example:
            // items 1, 2, 3 all current takes iIDENum 1→2→3→4 in one pass, then saves and
            // launches. If item 2 comes before item 1 in the list, it is passed before the number
            // reaches 2 and is not checked in that pass.
            try
            {
                if (objIDE != null)
                {
                    foreach (IDEItem item in objIDE.objIDE)
                    {
                        // A name that is not numeric makes int.Parse throw, which ends the walk
                        // with message 3.
                        if (item.blnFlag && int.Parse(item.strName) == iIDENum)
                        {
                            string strIDEName = item.strKey + item.strName;

                            ServerReturnObject objResult = ServiceProxy.CheckIDEVersion(strIDEName, item.fltVersion.ToString());
                            // "Up to date" needs all of these: a zero error code, a non-empty
                            // server version, that version as an integer equal to the local one,
                            // and IDE1\blueprint.exe present on disk.
                            if (objResult != null && objResult.errcode == ConstObject.strConstZero && !string.IsNullOrEmpty(objResult.version) && int.Parse(objResult.version) == item.fltVersion &&
                                File.Exists(Path.Combine(ConstObject.strApplicationStartPath, "IDE1\\blueprint.exe")))
                            {
                                UpdataMsg(strIDE[1]);
                                UpdataOperateButton(item);
                                // Advancing here lets the next item in the list match within this
                                // same pass.
                                iIDENum = ++this.iCurrentCheckIDENumber;
                            }
                            else if (objResult != null)
                            {
                                UpdataMsg(strIDE[2]);
                                UpdataMsg(strIDE1[1]);
                                pBar.Maximum = 100;
                                pBar.Value = 0;
                                UdpataVersion(objResult.version, strIDEName);

                                // The local version is raised before the download finishes. It is
                                // only persisted when the counter passes 3.
                                if (objResult.version != null)
                                    item.fltVersion = float.Parse(objResult.version);
                                // Ends the pass; objWCIDE_DownloadFileCompleted resumes the walk
                                // after the zip is installed.
                                break;
                            }
                        }
                        else if (int.Parse(item.strName) == iIDENum)
                        {
                            // Items with blnFlag false are skipped by advancing the number without
                            // any server call.
                            iIDENum = ++iCurrentCheckIDENumber;
                        }
                    }
                    //判断是否是最后一个下载文件
                    if (iCurrentCheckIDENumber > 3)
                    {
                        UpdataMsg(strIDE1[2]);
                        StaticFunction.SaveToXml(Path.Combine(ConstObject.strApplicationStartPath, "Config\\IDEVersion.xml"), objIDE, typeof(IDEObject), "root");
                        // Called with nulls purely to start IDE1\blueprint.exe before the form
                        // closes.
                        btnIDE1_Click(null, null);
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息3：{0}", ex.Message));
            }
        }

        private void CheckMilaNixIDEVersion()
        {
            try
            {
                //读取本地版本
                objIDE = (IDEObject)StaticFunction.LoadFromXml(Path.Combine(ConstObject.strApplicationStartPath, @"Config\IDEVersion.xml"), typeof(IDEObject));
                // A null result from LoadFromXml leaves objIDE null, so the walk does nothing.
                CheckIDEItemVersionByNumber(++iCurrentCheckIDENumber);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息12：{0}", ex.Message));
            }
        }
        #endregion
        #region IDE1 操作UI

        /// <summary>
        /// 打开蓝图一期IDE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIDE1_Click(object sender, EventArgs e)
        {
            StartExeFile("IDE1\\blueprint.exe");
        }

        private void btnIDE2_Click(object sender, EventArgs e)
        {

        }

        private void btnIDE3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 启动EXE
        /// </summary>
        /// <param name="strIDEName"></param>
        private void StartExeFile(string strIDEName)
        {
            // The path is relative to the startup folder; if the exe is missing, nothing is
            // started and no message is shown.
            string strExePath = Path.Combine(ConstObject.strApplicationStartPath, strIDEName);
            if (File.Exists(strExePath))
            {
                string arguments = GetParamString();
                var process = new Process();
                var info = new ProcessStartInfo(strExePath, arguments);
                process.StartInfo = info;
                process.Start();
            }
        }

        private string GetParamString()
        {
            string strResult = null;
            // Each start argument goes through StaticFunction.QuoteArgument and gets a trailing
            // space. With no arguments the result stays null.
            if (ConstObject.strStartArgs != null)
            {
                foreach (string strStr in ConstObject.strStartArgs)
                {
                    strResult += StaticFunction.QuoteArgument(strStr) + " ";
                }
            }
            return strResult;
        }

        #endregion
        #region 下载事件

        /// <summary>
        /// 下载执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MyWebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                string caption = "信息提示";

                // A failed download exits the application; a cancelled one only shows a message,
                // and the chain stops there.
                if (e.Error != null)
                {
                    MessageBox.Show("下载操作出现异常,请检查网络状态后重试", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Application.Exit();
                }
                else if (e.Cancelled)
                {
                    MessageBox.Show("下载文件操作被取消！", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    this.lblprocess.Text = "下载文件操作完成！";

                    DownloadFrameworkFile();//运行方法
                    // Set after DownloadFrameworkFile returns, so it replaces the strIDE1[0] text
                    // set inside that call.
                    UpdataMsg(strIDE[5]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息1：{0}", ex.Message));
            }
        }

        void MyWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                this.pBar.Value = e.ProgressPercentage;
                lblprocess.Text = "已经下载" + e.BytesReceived.ToString() + " 字节，全部共有" + e.TotalBytesToReceive.ToString() + "字节";
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("错误信息2：{0}", ex.Message));
            }
        }
        #endregion
        #region 公共方法

        /// <summary>
        /// 执行安装环境操作
        /// </summary>
        /// <param name="strFilePath">文件的路径</param>
        /// <returns></returns>
        private bool RunSetup(string strFilePath)
        {
            bool blnFlag = false;
            // Returns false both when the installer file is missing and when
            // StaticFunction.RunCmdNoWindow reports failure.
            if (File.Exists(strFilePath))
            {
                //MSP文件用passive /norestart
                //dotnetexe文件用/q /norestart /ChainingPackage FullX64Bootstrapper
                string arguments = "/q /norestart /ChainingPackage FullX64Bootstrapper";

                if (StaticFunction.RunCmdNoWindow(strFilePath, arguments))
                {
                    blnFlag = true;
                }
            }

            return blnFlag;
        }

        /// <summary>
        /// 重新显示窗体
        /// </summary>
        /// <param name="iWindow"></param>
        private void ReshowWindowByAPI(IntPtr iWindow)
        {
            ShowWindow(iWindow, 3);//主要告诉系统，窗体最大化
            // An insert-after handle of 0 puts the window on top; flags 3 (no size, no move) keep
            // its size and place, so the zero coordinates are ignored.
            SetWindowPos(iWindow, 0, 0, 0, 0, 0, 3);
        }

        /// <summary>
        /// 检查蓝图客户端开发工具
        /// </summary>
        private void SearchWindow()
        {
            try
            {
                // Three exact window titles are tried in order, and the first one found is
                // restored. If none is found, only a message is shown.
                IntPtr iWindow = FindWindow(null, "蓝图报表管理工具");
                if (iWindow != System.IntPtr.Zero)
                {
                    ReshowWindowByAPI(iWindow);
                }
                else
                {
                    iWindow = FindWindow(null, "蓝图");
                    if (iWindow != System.IntPtr.Zero)
                    {
                        ReshowWindowByAPI(iWindow);
                    }
                    else
                    {
                        iWindow = FindWindow(null, "蓝图登录窗口");
                        if (iWindow != System.IntPtr.Zero)
                        {
                            ReshowWindowByAPI(iWindow);
                        }
                        else
                        {
                            MessageBox.Show("蓝图已运行");
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("蓝图已运行");
            }
        }

        #endregion

        #region 界面交互操作
        /// <summary>
        /// 退出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// 拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing mouse capture and then sending WM_NCLBUTTONDOWN (0xA1) with HTCAPTION
                // (2) makes Windows treat the press as a click on a title bar, so the borderless
                // form can be dragged.
                ReleaseCapture();
                SendMessage(this.Handle, 0xA1, 2, 0);
            }
        }
        #endregion
    }
}
