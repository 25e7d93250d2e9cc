/*
 * Lets the user pick left, center or right text alignment from three picture check boxes laid side
 * by side. The chosen value lives in m_horizontalAlignment. The HorizontalAlignment setter and the
 * Load event push it onto the boxes through LoadSettings, while each box's click handler writes
 * its own alignment back into the field. Every path that selects a box ends by calling that box's
 * ResetSiblingControls.
 */
namespace OlapControls
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for HorizontalTextAlignmentControl.
    /// </summary>
    public class HorizontalTextAlignmentControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Defaults to Left even though the designer marks the center box as checked; the Load
        /// handler's call to LoadSettings brings the boxes in line with this value.
        /// </summary>
        private TextSettings.eHAlign m_horizontalAlignment = TextSettings.eHAlign.Left;

        private PictureCheckBox pictureCheckBoxLeft;
        private PictureCheckBox pictureCheckCenter;
        private PictureCheckBox pictureCheckBoxRight;

        public HorizontalTextAlignmentControl()
        {
            InitializeComponent();
        }

        public TextSettings.eHAlign HorizontalAlignment
        {
            get
            {
                return m_horizontalAlignment;
            }
            set
            {
                m_horizontalAlignment = value;
                // Runs right away, so setting the property before the control loads also updates
                // the boxes; Load then applies the same value again.
                LoadSettings();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HorizontalTextAlignmentControl));
            this.pictureCheckBoxLeft = new OlapControls.PictureCheckBox();
            this.pictureCheckCenter = new OlapControls.PictureCheckBox();
            this.pictureCheckBoxRight = new OlapControls.PictureCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxRight)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureCheckBoxLeft
            // 
            this.pictureCheckBoxLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxLeft.Image")));
            this.pictureCheckBoxLeft.Location = new System.Drawing.Point(0, 0);
            this.pictureCheckBoxLeft.Name = "pictureCheckBoxLeft";
            this.pictureCheckBoxLeft.RadioButton = false;
            this.pictureCheckBoxLeft.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckBoxLeft.Size = new System.Drawing.Size(32, 32);
            this.pictureCheckBoxLeft.TabIndex = 51;
            this.pictureCheckBoxLeft.TabStop = false;
            this.pictureCheckBoxLeft.Value = false;
            this.pictureCheckBoxLeft.Click += new System.EventHandler(this.pictureCheckBoxLeft_Click);
            // 
            // pictureCheckCenter
            // 
            this.pictureCheckCenter.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckCenter.Image")));
            this.pictureCheckCenter.Location = new System.Drawing.Point(34, 0);
            this.pictureCheckCenter.Name = "pictureCheckCenter";
            this.pictureCheckCenter.RadioButton = false;
            this.pictureCheckCenter.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckCenter.Size = new System.Drawing.Size(32, 32);
            this.pictureCheckCenter.TabIndex = 52;
            this.pictureCheckCenter.TabStop = false;
            this.pictureCheckCenter.Value = true;
            this.pictureCheckCenter.Click += new System.EventHandler(this.pictureCheckBoxCenter_Click);
            // 
            // pictureCheckBoxRight
            // 
            this.pictureCheckBoxRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxRight.Image")));
            this.pictureCheckBoxRight.Location = new System.Drawing.Point(68, 0);
            this.pictureCheckBoxRight.Name = "pictureCheckBoxRight";
            this.pictureCheckBoxRight.RadioButton = false;
            this.pictureCheckBoxRight.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pictureCheckBoxRight.Size = new System.Drawing.Size(32, 32);
            this.pictureCheckBoxRight.TabIndex = 50;
            this.pictureCheckBoxRight.TabStop = false;
            this.pictureCheckBoxRight.Value = false;
            this.pictureCheckBoxRight.Click += new System.EventHandler(this.pictureCheckBoxRight_Click);
            // 
            // HorizontalTextAlignmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureCheckBoxLeft);
            this.Controls.Add(this.pictureCheckCenter);
            this.Controls.Add(this.pictureCheckBoxRight);
            this.Name = "HorizontalTextAlignmentControl";
            this.Size = new System.Drawing.Size(118, 38);
            this.Load += new System.EventHandler(this.TextDirectionControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxRight)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Any value other than Center or Left, including an integer cast outside the named enum
        /// members, selects the right box.
        /// </summary>
        private void LoadSettings()
        {
            if (m_horizontalAlignment == TextSettings.eHAlign.Center)
            {
                this.pictureCheckCenter.Value = true;
                this.pictureCheckCenter.ResetSiblingControls();
            }
            else if (m_horizontalAlignment == TextSettings.eHAlign.Left)
            {
                this.pictureCheckBoxLeft.Value = true;
                this.pictureCheckBoxLeft.ResetSiblingControls();
            }
            else
            {
                this.pictureCheckBoxRight.Value = true;
                this.pictureCheckBoxRight.ResetSiblingControls();
            }
        }

        private void TextDirectionControl_Load(object sender, System.EventArgs e)
        {
            LoadSettings();
        }

        #region Events

        /// <summary>
        /// The click handlers store the alignment and call ResetSiblingControls but, unlike
        /// LoadSettings, do not set Value themselves.
        /// </summary>
        private void pictureCheckBoxRight_Click(object sender, System.EventArgs e)
        {
            m_horizontalAlignment = TextSettings.eHAlign.Right;
            pictureCheckBoxRight.ResetSiblingControls();
        }

        private void pictureCheckBoxCenter_Click(object sender, System.EventArgs e)
        {
            m_horizontalAlignment = TextSettings.eHAlign.Center;
            pictureCheckCenter.ResetSiblingControls();
        }

        private void pictureCheckBoxLeft_Click(object sender, System.EventArgs e)
        {
            m_horizontalAlignment = TextSettings.eHAlign.Left;
            pictureCheckBoxLeft.ResetSiblingControls();
        }
        #endregion
    }
}
