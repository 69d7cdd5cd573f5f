/*
 * Lets the user pick a folder, lists the .mpg files directly in it and plays the selected one in
 * an embedded Windows Media Player ActiveX control. On first load the form asks whether to choose
 * a folder now; OK there and Button1 both call setup. setup stores the chosen folder in pathname,
 * shows it in Label1 and refills ListBox1 with bare file names. Choosing a list entry rebuilds the
 * full path from pathname and that name and assigns it to the player's URL. Button2 closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AxWMPLib;

namespace mpg_player
{
	public class Form1 : System.Windows.Forms.Form
	{
		[STAThread()]
		public static void Main()
		{
            Application.Run(new Form1());
		}
		public Form1()
		{
			// Load fires only when the form is first shown, after InitializeComponent has built
			// the controls, so subscribing first is harmless.
			this.Load += this.Form1_Load;
            this.InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード 
		
		// フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;

		private AxWindowsMediaPlayer _AxWindowsMediaPlayer1;

		internal virtual AxWindowsMediaPlayer AxWindowsMediaPlayer1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _AxWindowsMediaPlayer1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_AxWindowsMediaPlayer1 = value;
			}
		}
		private FolderBrowserDialog _FolderBrowserDialog1;

		internal virtual FolderBrowserDialog FolderBrowserDialog1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _FolderBrowserDialog1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_FolderBrowserDialog1 = value;
			}
		}
		private Label _Label1;

		internal virtual Label Label1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_Label1 = value;
			}
		}
		private Button _Button1;

		internal virtual Button Button1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Button1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Moving the Click subscription from the old button to the new one keeps exactly
				// one handler attached when the control is replaced.
				if (_Button1 != null)
				{
					_Button1.Click -= this.Button1_Click;
				}

				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += this.Button1_Click;
				}
			}
		}
		private ListBox _ListBox1;

		internal virtual ListBox ListBox1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _ListBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Same pattern as Button1: the SelectedIndexChanged handler follows whichever
				// ListBox is assigned.
				if (_ListBox1 != null)
				{
					_ListBox1.SelectedIndexChanged -= this.ListBox1_SelectedIndexChanged;
				}

				_ListBox1 = value;
				if (_ListBox1 != null)
				{
					_ListBox1.SelectedIndexChanged += this.ListBox1_SelectedIndexChanged;
				}
			}
		}
		private Button _Button2;

		internal virtual Button Button2
		{
			[DebuggerNonUserCode()]
			get
			{
				return _Button2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				if (_Button2 != null)
				{
					_Button2.Click -= this.Button2_Click;
				}

				_Button2 = value;
				if (_Button2 != null)
				{
					_Button2.Click += this.Button2_Click;
				}
			}
		}
		private GroupBox _GroupBox1;

		internal virtual GroupBox GroupBox1
		{
			[DebuggerNonUserCode()]
			get
			{
				return _GroupBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				_GroupBox1 = value;
			}
		}
		// メモ : 以下のプロシージャは Windows フォーム デザイナで必要とされます。
		// Windows フォーム デザイナを使って変更してください。  
		// コード エディタでは変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.AxWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
			this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.Label1 = new System.Windows.Forms.Label();
			this.Button1 = new System.Windows.Forms.Button();
			this.ListBox1 = new System.Windows.Forms.ListBox();
			this.Button2 = new System.Windows.Forms.Button();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)this.AxWindowsMediaPlayer1).BeginInit();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//AxWindowsMediaPlayer1
			//
			this.AxWindowsMediaPlayer1.Enabled = true;
			this.AxWindowsMediaPlayer1.Location = new System.Drawing.Point(12, 14);
			this.AxWindowsMediaPlayer1.Name = "AxWindowsMediaPlayer1";
			this.AxWindowsMediaPlayer1.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("AxWindowsMediaPlayer1.OcxState"));
			this.AxWindowsMediaPlayer1.Size = new System.Drawing.Size(301, 280);
			this.AxWindowsMediaPlayer1.TabIndex = 0;
			//Label1
			//
			this.Label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Label1.Location = new System.Drawing.Point(15, 311);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(446, 46);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "現在のフォルダ：";
			//Button1
			//
			this.Button1.Location = new System.Drawing.Point(19, 232);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(196, 31);
			this.Button1.TabIndex = 1;
			this.Button1.Text = "フォルダの設定";
			//ListBox1
			//
			this.ListBox1.ItemHeight = 12;
			this.ListBox1.Location = new System.Drawing.Point(18, 26);
			this.ListBox1.Name = "ListBox1";
			this.ListBox1.Size = new System.Drawing.Size(196, 196);
			this.ListBox1.TabIndex = 3;
			//Button2
			//
			this.Button2.Location = new System.Drawing.Point(490, 309);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(78, 46);
			this.Button2.TabIndex = 4;
			this.Button2.Text = "終了";
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.Button1);
			this.GroupBox1.Controls.Add(this.ListBox1);
			this.GroupBox1.Location = new System.Drawing.Point(329, 13);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(245, 280);
			this.GroupBox1.TabIndex = 5;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "設定";
			//Form1
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(590, 378);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.AxWindowsMediaPlayer1);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.Label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "お手軽MPEGプレーヤー";
			((System.ComponentModel.ISupportInitialize)this.AxWindowsMediaPlayer1).EndInit();
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
        #endregion
		

		/// <summary>
		/// Set on every setup call, even when empty; list entries hold only file names, so playback
		/// needs this to still be their folder.
		/// </summary>
		string pathname;

        void Button1_Click(object sender, System.EventArgs e)
		{
			this.setup();
		}

        void Form1_Load(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("ムービーファイルのフォルダを指定してください", "フォルダの指定", MessageBoxButtons.OKCancel) == DialogResult.OK)
				this.setup();
		}

		public void setup()
		{
			// The dialog's return value is not checked; only an empty SelectedPath counts as no
			// folder chosen.
			this.FolderBrowserDialog1.ShowDialog();
			this.pathname = this.FolderBrowserDialog1.SelectedPath;
			if (this.pathname == "")
				MessageBox.Show("フォルダが設定されていません。");
			else
			{
				//フォルダ名の登録
				this.Label1.Text = "現在のフォルダ：" + this.pathname;
				//ファイルの取り出し
				this.ListBox1.Items.Clear();
				// Without a SearchOption, GetFiles looks only in the top folder, not subfolders.
				var patharr = System.IO.Directory.GetFiles(this.pathname, "*.mpg");
				if (patharr.Length > 0)
				{
                    foreach (var item in patharr)
						this.ListBox1.Items.Add(System.IO.Path.GetFileName(item));//ローカルパスだけを登録する。
				}
				else
				{
					// The list was already cleared above, so with no matching files it stays
					// empty.
					MessageBox.Show("表示するファイルがありません");
				}
			}
		}

		void Button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		//リストボックスが選択されたときのプロシージャ
        void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips moments when nothing is selected, leaving the current URL alone; e.g. pathname
			// C:\movies and item a.mpg give C:\movies\a.mpg.
			if (this.ListBox1.SelectedItem != null)
				this.AxWindowsMediaPlayer1.URL = this.pathname + @"\" + this.ListBox1.SelectedItem;
		}
	}

}
