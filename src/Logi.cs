/*
 * Shows a text log in a read-only, unwrapped, scrollable window. The constructor copies the
 * StringBuilder's text once, so anything appended later does not appear.
 */
using System.Text;
using System.Windows.Forms;

namespace ePuapExtractor
{
	public class Logi : Form
	{
		private System.Windows.Forms.TextBox logiTextBox;
		private System.ComponentModel.IContainer components = null;

		public Logi(StringBuilder logi)
		{
			InitializeComponent();
			logiTextBox.Text = logi.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.logiTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// logiTextBox
			// 
			this.logiTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logiTextBox.Location = new System.Drawing.Point(0, 0);
			this.logiTextBox.Multiline = true;
			this.logiTextBox.Name = "logiTextBox";
			this.logiTextBox.ReadOnly = true;
			this.logiTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.logiTextBox.Size = new System.Drawing.Size(784, 461);
			this.logiTextBox.TabIndex = 0;
			this.logiTextBox.WordWrap = false;
			// 
			// Logi
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 461);
			this.Controls.Add(this.logiTextBox);
			this.Name = "Logi";
			this.Text = "Logi aplikacji";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
