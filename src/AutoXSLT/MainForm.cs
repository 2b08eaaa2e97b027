/*
 * Keeps an XSLT object in step with the form's controls and starts batch transformations from it,
 * with a Transform window that shows progress. Edits to a control go through HaveToBeUpdated and
 * updateSettings into xslt. Loading a settings file goes the other way, through updateView, which
 * suspends that sync while it refreshes the controls. start checks the folders, wires xslt's
 * callbacks to the current Transform window in set_events, then calls xslt.Transform. On Shown,
 * command-line arguments either load a settings file or supply the folders and flags directly, and
 * can start a run that closes the form afterwards.
 */
using System;
using System.Windows.Forms;
using System.IO;
using welraRia.solleriaUtils;

namespace welraRia.AutoXSLT
{
    public class MainForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInputFolder;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.TextBox txtInputFolder;
        private System.Windows.Forms.Button btnInputFolder;
        private System.Windows.Forms.Button btnOutputFolder;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Label lblOutputFolder;
        private System.Windows.Forms.Button btnTransform;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuViewSimple;
        private System.Windows.Forms.ToolStripMenuItem mnuViewExtended;
        private System.Windows.Forms.Label lblOutputExtension;
        private System.Windows.Forms.ComboBox cmbOutputExtension;
        private System.Windows.Forms.Button btnDefaultStyleSheet;
        private System.Windows.Forms.TextBox txtDefaultStylesheet;
        private System.Windows.Forms.CheckBox ckbUseTimestamp;
        private System.Windows.Forms.CheckBox ckbOnlyUpdated;
        private System.Windows.Forms.Label lblDefaultStylesheet;
        private System.Windows.Forms.CheckBox ckbRecursive;
        private System.Windows.Forms.FolderBrowserDialog dlgInputFolder;
        private System.Windows.Forms.FolderBrowserDialog dlgOutputFolder;
        private System.Windows.Forms.OpenFileDialog dlgDefaultStylesheet;
        private System.Windows.Forms.OpenFileDialog dlgOpenSettings;
        private System.Windows.Forms.SaveFileDialog dlgSaveSettings;
        private System.Windows.Forms.ToolStripSeparator mnuS01;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpOnline;
        private System.Windows.Forms.ToolStripSeparator mnuS02;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        private System.Windows.Forms.CheckBox ckbForceDefaultStylesheet;
        /// <summary>
        /// Holds the settings and runs the transformation; it is created once in the constructor
        /// and reused for every run.
        /// </summary>
        private XSLT xslt;
        /// <summary>
        /// When false, updateSettings returns at once; only updateView clears it, while it writes
        /// into the controls.
        /// </summary>
        private bool needupdate = true;
        /// <summary>
        /// Replaced by a new window on each call to start; the callbacks in set_events read this
        /// field, so they always use the latest window.
        /// </summary>
        private Transform transform;

        public MainForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Must exist before updateSettings runs. The designer sets initial values before it
            // attaches HaveToBeUpdated, so no handler has touched xslt yet.
            xslt = new XSLT();
            // Copies the designer defaults into xslt, such as extension "html" and the three
            // checked boxes.
            updateSettings();
        }

        /// <summary>
        /// Copies all eight control values into xslt. Every change event on those controls calls
        /// this, so xslt mirrors the controls before a save or a run.
        /// </summary>
        private void updateSettings()
        {
            if (!needupdate) return;
            xslt.InputFolder = txtInputFolder.Text;
            xslt.OutputFolder = txtOutputFolder.Text;
            xslt.OutputFileExt = cmbOutputExtension.Text;
            xslt.DefaultStylesheet = txtDefaultStylesheet.Text;
            xslt.Recursive = ckbRecursive.Checked;
            xslt.UseInputTimestamp = ckbUseTimestamp.Checked;
            xslt.OnlyUpdated = ckbOnlyUpdated.Checked;
            xslt.ForceDefaultStylesheet = ckbForceDefaultStylesheet.Checked;
        }

        /// <summary>
        /// Writes the xslt values back into the controls. Each assignment raises a change event,
        /// and without the flag that event would copy controls not yet refreshed over the loaded
        /// values. For example, setting txtInputFolder would push the old output folder text into
        /// xslt.OutputFolder.
        /// </summary>
        private void updateView()
        {
            needupdate = false;
            txtInputFolder.Text = xslt.InputFolder;
            txtOutputFolder.Text = xslt.OutputFolder;
            cmbOutputExtension.Text = xslt.OutputFileExt;
            txtDefaultStylesheet.Text = xslt.DefaultStylesheet;
            ckbRecursive.Checked = xslt.Recursive;
            ckbUseTimestamp.Checked = xslt.UseInputTimestamp;
            ckbOnlyUpdated.Checked = xslt.OnlyUpdated;
            ckbForceDefaultStylesheet.Checked = xslt.ForceDefaultStylesheet;
            needupdate = true;
        }

        /// <summary>
        /// 変換ボタン
        /// </summary>
        private void btnTransform_Click(object sender, EventArgs e)
        {
            start(false);
        }

        /// <summary>
        /// The checks run in order, and each failure reports an error and returns before a
        /// Transform window exists, so the button stays enabled.
        /// </summary>
        private void start(bool CloseOnFinished)
        {
            // Only empty text is rejected here; whether a path exists is checked below.
            if (xslt.InputFolder == "" || xslt.OutputFolder == "")
            {
                Dialogs.Error("入力フォルダ、出力フォルダを正しく指定してください");
                return;
            }

            if (!Directory.Exists(xslt.InputFolder))
            {
                Dialogs.Error("入力フォルダが存在しません");
                return;
            }

            // CreateDirectory also creates missing parent folders; any exception it throws is
            // turned into an error message.
            if (!Directory.Exists(xslt.OutputFolder))
            {
                try
                {
                    Directory.CreateDirectory(xslt.OutputFolder);
                }
                catch
                {
                    Dialogs.Error("出力フォルダを作成できません");
                    return;
                }
            }

            // The stylesheet file is checked only when its use is forced.
            if (xslt.ForceDefaultStylesheet && !System.IO.File.Exists(xslt.DefaultStylesheet))
            {
                Dialogs.Error("デフォルトスタイルシートが見つかりません");
                return;
            }

            // For command-line runs, ClosedTransform is subscribed so that closing the progress
            // window also closes this form.
            transform = new Transform();
            if (CloseOnFinished) transform.Closed += ClosedTransform;
            // The callbacks are set before Transform is called, and the button stays disabled
            // until OnTransformFinished enables it again.
            set_events();
            btnTransform.Enabled = false;
            transform.Start();
            transform.AddMessage("【変換開始】" + Environment.NewLine);
            transform.AddMessage("入力: " + xslt.InputFolder + Environment.NewLine);
            transform.AddMessage("出力: " + xslt.OutputFolder + Environment.NewLine);
            xslt.Transform();
        }

        /// <summary>
        /// Assigns with = rather than +=, so each run replaces the handlers of the run before.
        /// </summary>
        private void set_events()
        {
            // Writes the file name without a newline; OnFileProcessed then finishes the same line
            // with the outcome.
            xslt.OnFileProcessing = (x) =>
                {
                    transform.AddMessage(x + " ... ");
                };
            xslt.OnFileProcessed = (x, y) =>
                {
                    // A result value other than these three adds no text, which leaves the line
                    // open.
                    switch (y)
                    {
                        case XSLT.XSLTResult.Skipped:
                            transform.AddMessage("スキップ" + Environment.NewLine);
                            break;
                        case XSLT.XSLTResult.Done:
                            transform.AddMessage("成功" + Environment.NewLine);
                            break;
                        case XSLT.XSLTResult.Failed:
                            transform.AddMessage("失敗" + Environment.NewLine);
                            break;
                    }
                };
            xslt.OnFolderProcessing = (x) =>
                {
                    transform.AddMessage("フォルダ: " + x + Environment.NewLine);
                };
            // Reads the counts from result, indexed by XSLTResult, then enables the button again
            // and closes the progress window.
            xslt.OnTransformFinished = (result) =>
                {
                    transform.AddMessage("【変換終了】" + Environment.NewLine);
                    transform.AddMessage("成功: " + result[XSLT.XSLTResult.Done] + "ファイル" + Environment.NewLine);
                    transform.AddMessage("失敗: " + result[XSLT.XSLTResult.Failed] + "ファイル" + Environment.NewLine);
                    transform.AddMessage("スキップ: " + result[XSLT.XSLTResult.Skipped] + "ファイル" + Environment.NewLine);
                    btnTransform.Enabled = true;
                    transform.CloseDialog();
                };
            // Cancelling in the progress window asks xslt to stop.
            transform.OnCancelled = () =>
                {
                    xslt.Stop();
                };
        }

        private void mnuViewSimple_Click(object sender, System.EventArgs e)
        {
            mnuViewChange(false);
        }

        private void mnuViewExtended_Click(object sender, System.EventArgs e)
        {
            mnuViewChange(true);
        }

        /// <summary>
        /// Both sizes change by the same 90 pixels (190/100 and 134/44). This keeps the bottom of
        /// the button level with the form. The pixels are the designer's, for its 6x12 font; they
        /// grow with the font as the controls do.
        /// </summary>
        private void mnuViewChange(bool extended)
        {
            // With a 9x18 font the height is 18, so scale is 1.5, and the extended view sets the
            // form to 285 and the button to 201.
            float scale = CurrentAutoScaleDimensions.Height / 12F;
            // The two menu items are kept as opposites, so only one shows a check mark.
            mnuViewSimple.Checked = !extended;
            mnuViewExtended.Checked = extended;
            if (extended)
            {
                this.Height = (int)(190 * scale);
                btnTransform.Height = (int)(134 * scale);
            }
            else
            {
                this.Height = (int)(100 * scale);
                btnTransform.Height = (int)(44 * scale);
            }
        }

        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnInputFolder_Click(object sender, System.EventArgs e)
        {
            if (dlgInputFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtInputFolder.Text = dlgInputFolder.SelectedPath;
            }
        }

        private void btnOutputFolder_Click(object sender, System.EventArgs e)
        {
            if (dlgOutputFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtOutputFolder.Text = dlgOutputFolder.SelectedPath;
            }
        }

        private void btnDefaultStyleSheet_Click(object sender, System.EventArgs e)
        {
            if (dlgDefaultStylesheet.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtDefaultStylesheet.Text = dlgDefaultStylesheet.FileName;
            }
        }

        /// <summary>
        /// Shared by the TextChanged, TextUpdate, CheckStateChanged and CheckedChanged events of
        /// the setting controls.
        /// </summary>
        private void HaveToBeUpdated(object sender, System.EventArgs e)
        {
            updateSettings();
        }

        /// <summary>
        /// xslt already matches the controls, because every edit has gone through updateSettings.
        /// </summary>
        private void mnuFileSave_Click(object sender, System.EventArgs e)
        {
            if (dlgSaveSettings.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                xslt.Save(dlgSaveSettings.FileName);
            }
        }

        private void mnuFileOpen_Click(object sender, System.EventArgs e)
        {
            if (dlgOpenSettings.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Load fills xslt, then updateView shows the loaded values in the controls.
                xslt.Load(dlgOpenSettings.FileName);
                updateView();
            }
        }

        /// <summary>
        /// A first argument ending in ".axs" loads that settings file and runs only when
        /// InOptions("[Xx]") is true. Otherwise the arguments are the input folder, output folder,
        /// an optional extension and an optional stylesheet, with the flags R, T, U and F, and a
        /// run always starts.
        /// </summary>
        private void MainForm_Shown(object sender, System.EventArgs e)
        {
            if (CommandLineArgs.Args.Count != 0)
            {
                if (CommandLineArgs.Args[0].EndsWith(".axs"))
                {
                    xslt.Load(CommandLineArgs.Args[0]);
                    updateView();
                    if (CommandLineArgs.InOptions("[Xx]"))
                    {
                        start(true);
                    }
                }
                else
                {
                    try
                    {
                        // Sets xslt directly; updateView afterwards brings the controls into line.
                        xslt.InputFolder = CommandLineArgs.Args[0];
                        xslt.OutputFolder = CommandLineArgs.Args[1];
                        if (CommandLineArgs.Args.Count > 2) xslt.OutputFileExt = CommandLineArgs.Args[2];
                        if (CommandLineArgs.Args.Count > 3) xslt.DefaultStylesheet = CommandLineArgs.Args[3];
                        xslt.Recursive = CommandLineArgs.InOptions("R");
                        xslt.UseInputTimestamp = CommandLineArgs.InOptions("T");
                        xslt.OnlyUpdated = CommandLineArgs.InOptions("U");
                        xslt.ForceDefaultStylesheet = CommandLineArgs.InOptions("F");
                    }
                    catch
                    {
                        // The catch path returns early, so it applies the simple layout itself.
                        mnuViewChange(false);
                        Dialogs.Error("起動パラメータが不正です");
                        return;
                    }
                    updateView();
                    start(true);
                }
            }
            // Applies the scaled simple layout on every path that does not return early.
            mnuViewChange(false);
        }

        /// <summary>
        /// Subscribed only by start(true), so closing the window ends a command-line run together
        /// with the form.
        /// </summary>
        private void ClosedTransform(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
            (new AboutBox()).ShowDialog();
        }

        private void mnuHelpOnline_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://help.example/autoxslt/manual.html");
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components container before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lblInputFolder = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuS01 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSimple = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewExtended = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuS02 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.txtInputFolder = new System.Windows.Forms.TextBox();
            this.btnInputFolder = new System.Windows.Forms.Button();
            this.btnOutputFolder = new System.Windows.Forms.Button();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.lblOutputFolder = new System.Windows.Forms.Label();
            this.btnTransform = new System.Windows.Forms.Button();
            this.lblOutputExtension = new System.Windows.Forms.Label();
            this.cmbOutputExtension = new System.Windows.Forms.ComboBox();
            this.btnDefaultStyleSheet = new System.Windows.Forms.Button();
            this.txtDefaultStylesheet = new System.Windows.Forms.TextBox();
            this.ckbUseTimestamp = new System.Windows.Forms.CheckBox();
            this.ckbOnlyUpdated = new System.Windows.Forms.CheckBox();
            this.lblDefaultStylesheet = new System.Windows.Forms.Label();
            this.ckbRecursive = new System.Windows.Forms.CheckBox();
            this.dlgInputFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgOutputFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgDefaultStylesheet = new System.Windows.Forms.OpenFileDialog();
            this.dlgOpenSettings = new System.Windows.Forms.OpenFileDialog();
            this.dlgSaveSettings = new System.Windows.Forms.SaveFileDialog();
            this.ckbForceDefaultStylesheet = new System.Windows.Forms.CheckBox();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInputFolder
            // 
            this.lblInputFolder.AutoSize = true;
            this.lblInputFolder.Location = new System.Drawing.Point(4, 32);
            this.lblInputFolder.Name = "lblInputFolder";
            this.lblInputFolder.Size = new System.Drawing.Size(77, 12);
            this.lblInputFolder.TabIndex = 0;
            this.lblInputFolder.Text = "入力フォルダ(&I):";
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuView,
            this.mnuHelp});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(450, 26);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileOpen,
            this.mnuFileSave,
            this.mnuS01,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(85, 22);
            this.mnuFile.Text = "ファイル(&F)";
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.Size = new System.Drawing.Size(119, 22);
            this.mnuFileOpen.Text = "開く(&O)";
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Size = new System.Drawing.Size(119, 22);
            this.mnuFileSave.Text = "保存(&S)";
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuS01
            // 
            this.mnuS01.Name = "mnuS01";
            this.mnuS01.Size = new System.Drawing.Size(116, 6);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(119, 22);
            this.mnuFileExit.Text = "終了(&E)";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewSimple,
            this.mnuViewExtended});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(62, 22);
            this.mnuView.Text = "表示(&V)";
            // 
            // mnuViewSimple
            // 
            this.mnuViewSimple.Checked = true;
            this.mnuViewSimple.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewSimple.Name = "mnuViewSimple";
            this.mnuViewSimple.Size = new System.Drawing.Size(142, 22);
            this.mnuViewSimple.Text = "簡易表示(&S)";
            this.mnuViewSimple.Click += new System.EventHandler(this.mnuViewSimple_Click);
            // 
            // mnuViewExtended
            // 
            this.mnuViewExtended.Name = "mnuViewExtended";
            this.mnuViewExtended.Size = new System.Drawing.Size(142, 22);
            this.mnuViewExtended.Text = "詳細表示(&E)";
            this.mnuViewExtended.Click += new System.EventHandler(this.mnuViewExtended_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpOnline,
            this.mnuS02,
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(75, 22);
            this.mnuHelp.Text = "ヘルプ(&H)";
            // 
            // mnuHelpOnline
            // 
            this.mnuHelpOnline.Name = "mnuHelpOnline";
            this.mnuHelpOnline.Size = new System.Drawing.Size(191, 22);
            this.mnuHelpOnline.Text = "オンラインヘルプ(&H)";
            this.mnuHelpOnline.Click += new System.EventHandler(this.mnuHelpOnline_Click);
            // 
            // mnuS02
            // 
            this.mnuS02.Name = "mnuS02";
            this.mnuS02.Size = new System.Drawing.Size(188, 6);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(191, 22);
            this.mnuHelpAbout.Text = "バージョン情報(&A)...";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // txtInputFolder
            // 
            this.txtInputFolder.Location = new System.Drawing.Point(84, 28);
            this.txtInputFolder.Name = "txtInputFolder";
            this.txtInputFolder.Size = new System.Drawing.Size(228, 19);
            this.txtInputFolder.TabIndex = 2;
            this.txtInputFolder.TextChanged += new System.EventHandler(this.HaveToBeUpdated);
            // 
            // btnInputFolder
            // 
            this.btnInputFolder.Location = new System.Drawing.Point(312, 28);
            this.btnInputFolder.Name = "btnInputFolder";
            this.btnInputFolder.Size = new System.Drawing.Size(56, 20);
            this.btnInputFolder.TabIndex = 4;
            this.btnInputFolder.Text = "参照...";
            this.btnInputFolder.UseVisualStyleBackColor = true;
            this.btnInputFolder.Click += new System.EventHandler(this.btnInputFolder_Click);
            // 
            // btnOutputFolder
            // 
            this.btnOutputFolder.Location = new System.Drawing.Point(312, 52);
            this.btnOutputFolder.Name = "btnOutputFolder";
            this.btnOutputFolder.Size = new System.Drawing.Size(56, 20);
            this.btnOutputFolder.TabIndex = 7;
            this.btnOutputFolder.Text = "参照...";
            this.btnOutputFolder.UseVisualStyleBackColor = true;
            this.btnOutputFolder.Click += new System.EventHandler(this.btnOutputFolder_Click);
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Location = new System.Drawing.Point(84, 52);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(228, 19);
            this.txtOutputFolder.TabIndex = 6;
            this.txtOutputFolder.TextChanged += new System.EventHandler(this.HaveToBeUpdated);
            // 
            // lblOutputFolder
            // 
            this.lblOutputFolder.AutoSize = true;
            this.lblOutputFolder.Location = new System.Drawing.Point(4, 56);
            this.lblOutputFolder.Name = "lblOutputFolder";
            this.lblOutputFolder.Size = new System.Drawing.Size(82, 12);
            this.lblOutputFolder.TabIndex = 5;
            this.lblOutputFolder.Text = "出力フォルダ(&O):";
            // 
            // btnTransform
            // 
            this.btnTransform.Location = new System.Drawing.Point(372, 28);
            this.btnTransform.Name = "btnTransform";
            this.btnTransform.Size = new System.Drawing.Size(76, 44);
            this.btnTransform.TabIndex = 8;
            this.btnTransform.Text = "変換(&C)";
            this.btnTransform.UseVisualStyleBackColor = true;
            this.btnTransform.Click += new System.EventHandler(this.btnTransform_Click);
            // 
            // lblOutputExtension
            // 
            this.lblOutputExtension.AutoSize = true;
            this.lblOutputExtension.Location = new System.Drawing.Point(4, 80);
            this.lblOutputExtension.Name = "lblOutputExtension";
            this.lblOutputExtension.Size = new System.Drawing.Size(82, 12);
            this.lblOutputExtension.TabIndex = 9;
            this.lblOutputExtension.Text = "出力拡張子(&E):";
            // 
            // cmbOutputExtension
            // 
            this.cmbOutputExtension.FormattingEnabled = true;
            this.cmbOutputExtension.Items.AddRange(new object[] {
            "html",
            "xhtml",
            "xml"});
            this.cmbOutputExtension.Location = new System.Drawing.Point(84, 76);
            this.cmbOutputExtension.Name = "cmbOutputExtension";
            this.cmbOutputExtension.Size = new System.Drawing.Size(84, 20);
            this.cmbOutputExtension.TabIndex = 10;
            this.cmbOutputExtension.Text = "html";
            this.cmbOutputExtension.TextUpdate += new System.EventHandler(this.HaveToBeUpdated);
            this.cmbOutputExtension.TextChanged += new System.EventHandler(this.HaveToBeUpdated);
            // 
            // btnDefaultStyleSheet
            // 
            this.btnDefaultStyleSheet.Location = new System.Drawing.Point(312, 100);
            this.btnDefaultStyleSheet.Name = "btnDefaultStyleSheet";
            this.btnDefaultStyleSheet.Size = new System.Drawing.Size(56, 20);
            this.btnDefaultStyleSheet.TabIndex = 14;
            this.btnDefaultStyleSheet.Text = "参照...";
            this.btnDefaultStyleSheet.UseVisualStyleBackColor = true;
            this.btnDefaultStyleSheet.Click += new System.EventHandler(this.btnDefaultStyleSheet_Click);
            // 
            // txtDefaultStylesheet
            // 
            this.txtDefaultStylesheet.Location = new System.Drawing.Point(84, 100);
            this.txtDefaultStylesheet.Name = "txtDefaultStylesheet";
            this.txtDefaultStylesheet.Size = new System.Drawing.Size(228, 19);
            this.txtDefaultStylesheet.TabIndex = 13;
            this.txtDefaultStylesheet.TextChanged += new System.EventHandler(this.HaveToBeUpdated);
            // 
            // ckbUseTimestamp
            // 
            this.ckbUseTimestamp.AutoSize = true;
            this.ckbUseTimestamp.Checked = true;
            this.ckbUseTimestamp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbUseTimestamp.Location = new System.Drawing.Point(4, 146);
            this.ckbUseTimestamp.Name = "ckbUseTimestamp";
            this.ckbUseTimestamp.Size = new System.Drawing.Size(169, 16);
            this.ckbUseTimestamp.TabIndex = 16;
            this.ckbUseTimestamp.Text = "入力ファイルのタイムスタンプ(&T)";
            this.ckbUseTimestamp.UseVisualStyleBackColor = true;
            this.ckbUseTimestamp.CheckStateChanged += new System.EventHandler(this.HaveToBeUpdated);
            // 
            // ckbOnlyUpdated
            // 
            this.ckbOnlyUpdated.AutoSize = true;
            this.ckbOnlyUpdated.Checked = true;
            this.ckbOnlyUpdated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbOnlyUpdated.Location = new System.Drawing.Point(179, 146);
            this.ckbOnlyUpdated.Name = "ckbOnlyUpdated";
            this.ckbOnlyUpdated.Size = new System.Drawing.Size(147, 16);
            this.ckbOnlyUpdated.TabIndex = 17;
            this.ckbOnlyUpdated.Text = "更新されたファイルのみ(&U)";
            this.ckbOnlyUpdated.UseVisualStyleBackColor = true;
            this.ckbOnlyUpdated.CheckedChanged += new System.EventHandler(this.HaveToBeUpdated);
            // 
            // lblDefaultStylesheet
            // 
            this.lblDefaultStylesheet.AutoSize = true;
            this.lblDefaultStylesheet.Location = new System.Drawing.Point(4, 104);
            this.lblDefaultStylesheet.Name = "lblDefaultStylesheet";
            this.lblDefaultStylesheet.Size = new System.Drawing.Size(79, 12);
            this.lblDefaultStylesheet.TabIndex = 12;
            this.lblDefaultStylesheet.Text = "ﾃﾞﾌｫﾙﾄXSL(&X):";
            // 
            // ckbRecursive
            // 
            this.ckbRecursive.AutoSize = true;
            this.ckbRecursive.Checked = true;
            this.ckbRecursive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbRecursive.Location = new System.Drawing.Point(4, 124);
            this.ckbRecursive.Name = "ckbRecursive";
            this.ckbRecursive.Size = new System.Drawing.Size(94, 16);
            this.ckbRecursive.TabIndex = 15;
            this.ckbRecursive.Text = "サブフォルダ(&R)";
            this.ckbRecursive.UseVisualStyleBackColor = true;
            this.ckbRecursive.CheckStateChanged += new System.EventHandler(this.HaveToBeUpdated);
            // 
            // dlgInputFolder
            // 
            this.dlgInputFolder.Description = "入力フォルダの選択";
            // 
            // dlgOutputFolder
            // 
            this.dlgOutputFolder.Description = "出力フォルダの選択";
            // 
            // dlgDefaultStylesheet
            // 
            this.dlgDefaultStylesheet.DefaultExt = "xsl";
            this.dlgDefaultStylesheet.Filter = "XSLTスタイルシート (*.xsl)|*.xsl|全てのファイル (*.*)|*.*";
            this.dlgDefaultStylesheet.Title = "デフォルトXSLスタイルシートの選択";
            // 
            // dlgOpenSettings
            // 
            this.dlgOpenSettings.DefaultExt = "axs";
            this.dlgOpenSettings.Filter = "AutoXSLT設定ファイル (*.axs)|*.axs|全てのファイル (*.*)|*.*";
            this.dlgOpenSettings.Title = "設定ファイルを開く";
            // 
            // dlgSaveSettings
            // 
            this.dlgSaveSettings.DefaultExt = "axs";
            this.dlgSaveSettings.Filter = "AutoXSLT設定ファイル (*.axs)|*.axs|バッチファイル (*.bat)|*.bat|全てのファイル" +
                " (*.*)|*.*";
            this.dlgSaveSettings.Title = "設定ファイルの保存";
            // 
            // ckbForceDefaultStylesheet
            // 
            this.ckbForceDefaultStylesheet.AutoSize = true;
            this.ckbForceDefaultStylesheet.Location = new System.Drawing.Point(305, 126);
            this.ckbForceDefaultStylesheet.Name = "ckbForceDefaultStylesheet";
            this.ckbForceDefaultStylesheet.Size = new System.Drawing.Size(63, 16);
            this.ckbForceDefaultStylesheet.TabIndex = 18;
            this.ckbForceDefaultStylesheet.Text = "強制(&F)";
            this.ckbForceDefaultStylesheet.UseVisualStyleBackColor = true;
            this.ckbForceDefaultStylesheet.CheckedChanged += new System.EventHandler(this.HaveToBeUpdated);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 168);
            this.Controls.Add(this.ckbForceDefaultStylesheet);
            this.Controls.Add(this.ckbRecursive);
            this.Controls.Add(this.lblDefaultStylesheet);
            this.Controls.Add(this.ckbOnlyUpdated);
            this.Controls.Add(this.ckbUseTimestamp);
            this.Controls.Add(this.btnDefaultStyleSheet);
            this.Controls.Add(this.txtDefaultStylesheet);
            this.Controls.Add(this.cmbOutputExtension);
            this.Controls.Add(this.lblOutputExtension);
            this.Controls.Add(this.btnTransform);
            this.Controls.Add(this.btnOutputFolder);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.lblOutputFolder);
            this.Controls.Add(this.btnInputFolder);
            this.Controls.Add(this.txtInputFolder);
            this.Controls.Add(this.lblInputFolder);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AutoXSLT";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
