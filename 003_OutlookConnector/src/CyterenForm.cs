using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms.Integration;
using AddinExpress.OL;

namespace OutlookConnector
{
	public class CyterenForm : ADXOlForm
	{
		private System.ComponentModel.IContainer components;
		private ElementHost elementHost1;
		private MainControl mainControl1;

		public CyterenForm()
		{
			InitializeComponent();

			// if the form is resized, the addin might stop using all available space for some reason
			Resize += (sender, e) =>
			{
				// this basically forces WPF to use all space
				elementHost1.Child = null;
				// Detaching and reattaching the child makes the hosted WPF control lay itself out
				// again to fill the resized panel.
				elementHost1.Child = mainControl1;
			};
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are disposed, and only when called from Dispose rather than
			// from the finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CyterenForm));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.mainControl1 = new OutlookConnector.MainControl();
            this.SuspendLayout();

            // elementHost1
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(300, 300);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.mainControl1;

			// CyterenForm
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.elementHost1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CyterenForm";
            this.Text = "CYTEREN";
            this.ResumeLayout(false);
		}

		#endregion
	}
}
