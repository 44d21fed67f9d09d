/*
 * A Windows Forms button that swaps its colours as focus moves. The constructor hooks the focus
 * events. On gaining focus the button shows the "stay" pair, and on losing it the "click" pair.
 * The properties only store colours, so a new value appears at the next matching focus change.
 * Until the first focus change, the button keeps its ordinary colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Button
{
	public class YsButton : System.Windows.Forms.Button
	{
		public object ysObj;
	
		/// <summary>
		/// Defaults are black on white while focused and the reverse once focus leaves.
		/// </summary>
		private Color fStayBackColor  = System.Drawing.Color.Black   ;
		private Color fStayForeColor  = System.Drawing.Color.White   ;
		private Color fCickBackColor  = System.Drawing.Color.White   ;
		private Color fClickForeColor = System.Drawing.Color.Black    ;

		//=========================== 构 造 函 数================ 
		public YsButton() 
		{
			this.GotFocus += new System.EventHandler(GFocus);
			this.LostFocus += new System.EventHandler(LFocus);
		}

		//============================================================
		private void GFocus(object sender,System.EventArgs e)
		{
			((System.Windows.Forms.Button)sender).BackColor= fStayBackColor;
			((System.Windows.Forms.Button)sender).ForeColor= fStayForeColor;
		}

		/// <summary>
		/// This runs on losing focus, not on a click, so the "click" colours mark an unfocused
		/// button.
		/// </summary>
		private void LFocus(object sender,System.EventArgs e)
		{
			((System.Windows.Forms.Button)sender).BackColor= fCickBackColor;
			((System.Windows.Forms.Button)sender).ForeColor= fClickForeColor;
		}
		//					属  性
		//----------------------------------------------
		public Color StayBackColor
		{
			get{return fStayBackColor;}
			// This setter does not repaint the button; the value takes effect at the next
			// GotFocus.
			set{fStayBackColor = value;}
		}

		public Color StayForeColor
		{
			get{return fStayForeColor;}
			set{fStayForeColor = value;}
		}

		//----------------------------------------------
		public Color ClickBackColor
		{
			get{return fCickBackColor;}
			set{fCickBackColor = value;}
		}

		//----------------------------------------------
		public Color ClickForeColor
		{
			get{return fClickForeColor;}
			set{fClickForeColor = value;}
		}

	}//class
}
