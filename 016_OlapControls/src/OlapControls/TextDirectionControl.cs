/*
 * Lets the user pick a label text direction of 0, 90 or -90 degrees from three picture check
 * boxes, and exposes the angle through Direction. Setting Direction stores the angle and calls
 * LoadSettings, which sets the matching box's Value and calls ResetSiblingControls on it; the
 * control's Load event runs the same sync. Clicking a box records its angle and calls
 * ResetSiblingControls on that box, without going through LoadSettings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OlapControls
{
	public class TextDirectionControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Angle in degrees; the click handlers only ever store 0, 90 or -90, but the Direction
		/// setter accepts any int.
		/// </summary>
		int m_direction = 0;

		public TextDirectionControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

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

		#region Component Designer generated code
		
		private PictureCheckBox pictureCheckBoxDownward;
		private PictureCheckBox pictureCheckBoxUpward;
		private PictureCheckBox pictureCheckBoxHorizontal;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextDirectionControl));
			this.pictureCheckBoxDownward = new PictureCheckBox();
			this.pictureCheckBoxUpward = new PictureCheckBox();
			this.pictureCheckBoxHorizontal = new PictureCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxDownward)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxUpward)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxHorizontal)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureCheckBoxDownward
			// 
			this.pictureCheckBoxDownward.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxDownward.Image")));
			this.pictureCheckBoxDownward.Location = new System.Drawing.Point(68, 0);
			this.pictureCheckBoxDownward.Name = "pictureCheckBoxDownward";
			this.pictureCheckBoxDownward.RadioButton = false;
			this.pictureCheckBoxDownward.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.pictureCheckBoxDownward.Size = new System.Drawing.Size(32, 32);
			this.pictureCheckBoxDownward.TabIndex = 51;
			this.pictureCheckBoxDownward.TabStop = false;
			this.pictureCheckBoxDownward.Value = false;
			this.pictureCheckBoxDownward.Click += new System.EventHandler(this.pictureCheckBoxDownward_Click);
			// 
			// pictureCheckBoxUpward
			// 
			this.pictureCheckBoxUpward.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxUpward.Image")));
			this.pictureCheckBoxUpward.Location = new System.Drawing.Point(34, 0);
			this.pictureCheckBoxUpward.Name = "pictureCheckBoxUpward";
			this.pictureCheckBoxUpward.RadioButton = false;
			this.pictureCheckBoxUpward.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.pictureCheckBoxUpward.Size = new System.Drawing.Size(32, 32);
			this.pictureCheckBoxUpward.TabIndex = 52;
			this.pictureCheckBoxUpward.TabStop = false;
			this.pictureCheckBoxUpward.Value = false;
			this.pictureCheckBoxUpward.Click += new System.EventHandler(this.pictureCheckBoxUpward_Click);
			// 
			// pictureCheckBoxHorizontal
			// 
			this.pictureCheckBoxHorizontal.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxHorizontal.Image")));
			this.pictureCheckBoxHorizontal.Location = new System.Drawing.Point(0, 0);
			this.pictureCheckBoxHorizontal.Name = "pictureCheckBoxHorizontal";
			this.pictureCheckBoxHorizontal.RadioButton = false;
			this.pictureCheckBoxHorizontal.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.pictureCheckBoxHorizontal.Size = new System.Drawing.Size(32, 32);
			this.pictureCheckBoxHorizontal.TabIndex = 50;
			this.pictureCheckBoxHorizontal.TabStop = false;
			this.pictureCheckBoxHorizontal.Value = true;
			this.pictureCheckBoxHorizontal.Click += new System.EventHandler(this.pictureCheckBoxHorizontal_Click);
			// 
			// TextDirectionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureCheckBoxDownward);
			this.Controls.Add(this.pictureCheckBoxUpward);
			this.Controls.Add(this.pictureCheckBoxHorizontal);
			this.Name = "TextDirectionControl";
			this.Size = new System.Drawing.Size(118, 38);
			this.Load += new System.EventHandler(this.TextDirectionControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxDownward)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxUpward)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxHorizontal)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Assigning the angle also redraws the control so the selected box shows the new value
		/// straight away.
		/// </summary>
		public int Direction
		{
			get
			{
				return m_direction;
			}
			set
			{
				m_direction = value;
                LoadSettings();
                this.Invalidate(true);
                this.Refresh();
            }
		}

		private void LoadSettings()
		{
			// Only 90 and -90 have their own box; every other value, e.g. 45 or 180, selects the
			// horizontal box while Direction still returns the stored number.
			if (m_direction == 90)
			{
				pictureCheckBoxUpward.Value = true;
                pictureCheckBoxUpward.ResetSiblingControls();
			}
			else if (m_direction == -90)
			{
				pictureCheckBoxDownward.Value = true;
                pictureCheckBoxDownward.ResetSiblingControls();
			}
			else
			{
				pictureCheckBoxHorizontal.Value = true;
                pictureCheckBoxHorizontal.ResetSiblingControls();
			}
		}

		private void TextDirectionControl_Load(object sender, System.EventArgs e)
		{
			// Syncs the boxes with whatever Direction held before the control was first shown.
			LoadSettings();
		}

		private void pictureCheckBoxHorizontal_Click(object sender, System.EventArgs e)
		{
			// A click sets the angle field directly rather than through Direction, so LoadSettings
			// and the forced repaint are not run here.
			m_direction = 0;
			pictureCheckBoxHorizontal.ResetSiblingControls();
		}

		private void pictureCheckBoxUpward_Click(object sender, System.EventArgs e)
		{
			m_direction = 90;
			pictureCheckBoxUpward.ResetSiblingControls();
		}

		private void pictureCheckBoxDownward_Click(object sender, System.EventArgs e)
		{
			m_direction = -90;
			pictureCheckBoxDownward.ResetSiblingControls();
		}
	}
}
