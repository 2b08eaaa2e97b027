/*
 * Shows a progress window whose read-only text box collects appended messages and whose single
 * button cancels running work or later closes the window. The caller calls Start, then AddMessage
 * repeatedly, then CloseDialog. The private State property switches the button's role and starts a
 * one-second timer that counts down and closes the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace welraRia.AutoXSLT {
	public class Transform : System.Windows.Forms.Form {
		#region 状態
		private enum DialogState {dsRunning, dsCowntdown, dsFinished};
		private DialogState state;
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnOKCancel;
		private System.Windows.Forms.Timer timCountDown;
		
		/// <summary>
		/// Called only by a button click while running; the empty default makes a null check
		/// unnecessary.
		/// </summary>
		public System.Action OnCancelled = () => {};

		#region 生成・破棄

		public Transform() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region リサイズ

		private void Transform_Resize(object sender, System.EventArgs e) {
			btnOKCancel.Left = (this.Width - btnOKCancel.Width) / 2;
		}
		#endregion

		/// <summary>
		/// Moving the caret to the end makes Paste append rather than overwrite; DoEvents lets the
		/// window repaint and take clicks while work runs on the UI thread.
		/// </summary>
		public void AddMessage(string message) {
			txtMessage.SelectionStart = txtMessage.Text.Length;
			txtMessage.Paste(message);
			txtMessage.ScrollToCaret();
			System.Windows.Forms.Application.DoEvents();
		}

		#region キャンセル

		private void Transform_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
		}

		private void btnOKCancel_Click(object sender, System.EventArgs e) {
			if (State == DialogState.dsRunning) {
				OnCancelled();
			} else {
				CloseDialog();
			}
		}

		#endregion

		#region ダイアログ制御
		private DialogState State {
			get {return state;}

			set {
				state = value;
				switch(state) {
				case DialogState.dsRunning:btnOKCancel.Text = "キャンセル";break;
				case DialogState.dsCowntdown:StartCountdown();break;
				case DialogState.dsFinished:btnOKCancel.Text = "OK";break;
				}
			}
		}

		/// <summary>
		/// The first call while running only starts the countdown; any later call closes at once.
		/// </summary>
		public void CloseDialog() {
			switch(State) {
			case DialogState.dsRunning:State = DialogState.dsCowntdown;break;
			default:Close();break;
			}
		}

		#region カウントダウン

		private void StartCountdown() {
			if (!timCountDown.Enabled) {
				timCountDown.Tag = 4;
				timCountDown.Enabled = true;
			}
		}
		private void StopCountdown() {
			if (timCountDown.Enabled) {
				timCountDown.Enabled = false;
				btnOKCancel.Text = "OK";
			}
		}

		/// <summary>
		/// Tag starts at 4, so ticks show "OK (3)", "OK (2)", "OK (1)", then close about four
		/// seconds in.
		/// </summary>
		private void timCountDown_Tick(object sender, System.EventArgs e) {
			timCountDown.Tag = (int)timCountDown.Tag - 1;
			if ((int)timCountDown.Tag == 0) {
				Close();
			} else {
				btnOKCancel.Text = "OK (" + timCountDown.Tag.ToString() + ")";
			}
		}
		#endregion

		#endregion

		#region 処理制御
		public void Start() {
			timCountDown.Tag = 4;
			State = DialogState.dsRunning;
			Show();
		}
		#endregion

		#region マウス操作

		/// <summary>
		/// State stays in countdown, so a later click still closes the form.
		/// </summary>
		private void btnOKCancel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == System.Windows.Forms.MouseButtons.Right) StopCountdown();
		}
		#endregion

		#region デザイナ

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Transform));
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnOKCancel = new System.Windows.Forms.Button();
			this.timCountDown = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// txtMessage
			// 
			this.txtMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtMessage.Location = new System.Drawing.Point(0, 0);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(377, 132);
			this.txtMessage.TabIndex = 0;
			// 
			// btnOKCancel
			// 
			this.btnOKCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOKCancel.Location = new System.Drawing.Point(152, 140);
			this.btnOKCancel.Name = "btnOKCancel";
			this.btnOKCancel.Size = new System.Drawing.Size(75, 23);
			this.btnOKCancel.TabIndex = 1;
			this.btnOKCancel.UseVisualStyleBackColor = true;
			this.btnOKCancel.Click += new System.EventHandler(this.btnOKCancel_Click);
			this.btnOKCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOKCancel_MouseDown);
			// 
			// timCountDown
			// 
			this.timCountDown.Interval = 1000;
			this.timCountDown.Tick += new System.EventHandler(this.timCountDown_Tick);
			// 
			// Transform
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(378, 165);
			this.Controls.Add(this.btnOKCancel);
			this.Controls.Add(this.txtMessage);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "Transform";
			this.Text = "変換中";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Transform_FormClosed);
			this.Resize += new System.EventHandler(this.Transform_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
