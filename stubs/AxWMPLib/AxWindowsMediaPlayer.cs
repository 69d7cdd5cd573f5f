// Stand-in for the Windows Media Player ActiveX control, which needs COM and is not to be had here.
// It plays nothing: it keeps the URL it is given and shows it on its face.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxWMPLib
{
	public class AxWindowsMediaPlayer : Label, ISupportInitialize
	{
		public AxWindowsMediaPlayer()
		{
			this.BackColor = Color.Black;
			this.ForeColor = Color.White;
		}

		public AxHost.State OcxState { get; set; }

		public string URL
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
