/*
 * A user control that lets the user pick top, center or bottom vertical text alignment from three
 * 32-pixel picture buttons in a row. The choice is kept in one field. Setting the property or the
 * Load event pushes that field into the buttons through LoadSettings. Each click handler writes
 * the field directly. Any value other than Center or Bottom is shown as Top.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace OlapControls
{
	public class VerticalTextAlignmentControl : System.Windows.Forms.UserControl
	{
		private PictureCheckBox pictureCheckBoxBottom;
		private PictureCheckBox pictureCheckCenter;
		private PictureCheckBox pictureCheckBoxTop;
		/// <summary>
		/// The field starts at Top. The designer first marks Center, but Load then runs
		/// LoadSettings, which marks Top instead.
		/// </summary>
		private TextSettings.eVAlign m_veticalAlignment = TextSettings.eVAlign.Top;
		private System.ComponentModel.IContainer components = null;

		public VerticalTextAlignmentControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public TextSettings.eVAlign VeticalAlignment
		{
			get
			{
				return m_veticalAlignment;
			}
			set
			{
				// The field is set before LoadSettings so that the buttons show the new value.
				m_veticalAlignment = value;
				LoadSettings();
			}
		}

		private void LoadSettings()
		{
			// Only the matching button gets Value set here, and ResetSiblingControls is called on
			// it.
			if(m_veticalAlignment == TextSettings.eVAlign.Center)
			{
				pictureCheckCenter.Value = true;
				pictureCheckCenter.ResetSiblingControls();
			}
			else if(m_veticalAlignment == TextSettings.eVAlign.Bottom)
			{
				pictureCheckBoxBottom.Value = true;
				pictureCheckBoxBottom.ResetSiblingControls();
			}
			else
			{
				// Any value that is not Center or Bottom ends up here.
				pictureCheckBoxTop.Value = true;
				pictureCheckBoxTop.ResetSiblingControls();
			}
		}


		private void TextDirectionControl_Load(object sender, System.EventArgs e)
		{
			LoadSettings();
		}

		private void pictureCheckBoxTop_Click(object sender, System.EventArgs e)
		{
			// Unlike LoadSettings, the click handlers do not set Value. They only record the
			// choice and call ResetSiblingControls on the clicked button.
			m_veticalAlignment = TextSettings.eVAlign.Top;
			pictureCheckBoxTop.ResetSiblingControls();		
		}

		private void pictureCheckBoxCenter_Click(object sender, System.EventArgs e)
		{
			m_veticalAlignment = TextSettings.eVAlign.Center;
			pictureCheckCenter.ResetSiblingControls();	
		}

		private void pictureCheckBoxBottom_Click(object sender, System.EventArgs e)
		{
			m_veticalAlignment = TextSettings.eVAlign.Bottom;
			pictureCheckBoxBottom.ResetSiblingControls();	
		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerticalTextAlignmentControl));
			this.pictureCheckBoxBottom = new OlapControls.PictureCheckBox();
			this.pictureCheckCenter = new OlapControls.PictureCheckBox();
			this.pictureCheckBoxTop = new OlapControls.PictureCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxTop)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureCheckBoxBottom
			// 
			this.pictureCheckBoxBottom.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxBottom.Image")));
			this.pictureCheckBoxBottom.Location = new System.Drawing.Point(0, 0);
			this.pictureCheckBoxBottom.Name = "pictureCheckBoxBottom";
			this.pictureCheckBoxBottom.RadioButton = false;
			this.pictureCheckBoxBottom.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.pictureCheckBoxBottom.Size = new System.Drawing.Size(32, 32);
			this.pictureCheckBoxBottom.TabIndex = 51;
			this.pictureCheckBoxBottom.TabStop = false;
			this.pictureCheckBoxBottom.Value = false;
			this.pictureCheckBoxBottom.Click += new System.EventHandler(this.pictureCheckBoxBottom_Click);
			// 
			// pictureCheckCenter
			// 
			this.pictureCheckCenter.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckCenter.Image")));
			this.pictureCheckCenter.Location = new System.Drawing.Point(34, 0);
			this.pictureCheckCenter.Name = "pictureCheckCenter";
			this.pictureCheckCenter.RadioButton = false;
			this.pictureCheckCenter.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.pictureCheckCenter.Size = new System.Drawing.Size(32, 32);
			this.pictureCheckCenter.TabIndex = 52;
			this.pictureCheckCenter.TabStop = false;
			this.pictureCheckCenter.Value = true;
			this.pictureCheckCenter.Click += new System.EventHandler(this.pictureCheckBoxCenter_Click);
			// 
			// pictureCheckBoxTop
			// 
			this.pictureCheckBoxTop.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxTop.Image")));
			this.pictureCheckBoxTop.Location = new System.Drawing.Point(68, 0);
			this.pictureCheckBoxTop.Name = "pictureCheckBoxTop";
			this.pictureCheckBoxTop.RadioButton = false;
			this.pictureCheckBoxTop.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.pictureCheckBoxTop.Size = new System.Drawing.Size(32, 32);
			this.pictureCheckBoxTop.TabIndex = 50;
			this.pictureCheckBoxTop.TabStop = false;
			this.pictureCheckBoxTop.Value = false;
			this.pictureCheckBoxTop.Click += new System.EventHandler(this.pictureCheckBoxTop_Click);
			// 
			// VerticalTextAlignmentControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureCheckBoxBottom);
			this.Controls.Add(this.pictureCheckCenter);
			this.Controls.Add(this.pictureCheckBoxTop);
			this.Name = "VerticalTextAlignmentControl";
			this.Size = new System.Drawing.Size(118, 38);
			this.Load += new System.EventHandler(this.TextDirectionControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxTop)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
