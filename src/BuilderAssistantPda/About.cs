/*
 * Shows a fixed About dialog. The constructor calls InitializeComponent, which creates seven
 * labels for the title, version, credit line, description and web address, stacks them in a
 * 224-pixel column, and turns off the maximize and minimize boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BuilderAssistantPda
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Shows only the literal version text set in InitializeComponent; the assembly version is
		/// never read.
		/// </summary>
		private System.Windows.Forms.Label labelVersion;
	
		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(224, 24);
			this.label1.Text = "Builder's Assistant";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(8, 40);
			this.labelVersion.Size = new System.Drawing.Size(224, 16);
			this.labelVersion.Text = "Version 1.0.0";
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(8, 64);
			this.label3.Size = new System.Drawing.Size(224, 16);
			this.label3.Text = "by";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
			this.label4.Location = new System.Drawing.Point(8, 88);
			this.label4.Size = new System.Drawing.Size(224, 16);
			this.label4.Text = "TelvaVia, LLC";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(8, 127);
			this.label5.Size = new System.Drawing.Size(224, 17);
			this.label5.Text = "Square Footage Calculator";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(8, 200);
			this.label6.Size = new System.Drawing.Size(224, 16);
			this.label6.Text = "www.telvavia.example";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(24, 152);
			this.label7.Size = new System.Drawing.Size(184, 40);
			this.label7.Text = "Calculates area of houses and rooms. Running totals, walls or floors, exclusion a" +
				"reas.";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// About
			// 
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "About";

		}
		#endregion
	}
}
