/*
 * Edits a CubeDimension in place as a modal dialog. Load copies the dimension into the controls
 * and, when a connection is set, binds the default-member tree to the cube's hierarchy.
 * FormClosing validates the name and writes every control back into the same object, but only when
 * the dialog closes with OK. Dimension must be set before the form is shown.
 */
using System;
using System.Windows.Forms;

using BraneTiaUI;
using OlapControls;
using Microsoft.AnalysisServices.AdomdClient;


namespace CubeBuilder
{
	public partial class CubeDimensionForm : Form
	{
		/// <summary>
		/// Dereferenced in Load and FormClosing without a null check, so callers must set it first.
		/// </summary>
		CubeDimension m_dimension;
		AdomdConnection m_connnection;
		string m_cubeName;

		public CubeDimensionForm()
		{
			InitializeComponent();
		}

		public AdomdConnection Connnection
		{
			get { return m_connnection; }
			set { m_connnection = value; }
		}

		public string CubeName
		{
			get { return m_cubeName; }
			set { m_cubeName = value; }
		}

		public CubeDimension Dimension
		{
			get { return m_dimension; }
			set { m_dimension = value; }
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void CubeDimensionForm_Load(object sender, EventArgs e)
		{
			textBoxName.Text = m_dimension.Name;

			// A parent-child or calculation dimension selects no type picture box and keeps its type.
			if(m_dimension.DimensionType == CubeDimension.eDimensionType.Regular)
			{
				pictureCheckBoxRegularDimension.Value = true;
				// Closing tests Regular first, and the designer starts Regular with Value true, so
				// a Time or Bin choice is saved only if Regular's Value is false by then.
				pictureCheckBoxRegularDimension.ResetSiblingControls();
			}
			else if(m_dimension.DimensionType == CubeDimension.eDimensionType.Time)
			{
				pictureCheckBoxTimeDimension.Value = true;
				pictureCheckBoxTimeDimension.ResetSiblingControls();
			}
			else if(m_dimension.DimensionType == CubeDimension.eDimensionType.Bin)
			{
				pictureCheckBoxBinDimension.Value = true;
				pictureCheckBoxBinDimension.ResetSiblingControls();
			}
			else
			{
				pictureCheckBoxRegularDimension.Value = false;
			}
			
			checkBoxHasallMember.Checked = m_dimension.HasAllMember;
			// This sets the initial state; the CheckedChanged handler keeps it in step afterwards.
			textBoxAllMemberName.Enabled = checkBoxHasallMember.Checked;
			textBoxAllMemberName.Text = m_dimension.AllMemberName;
			checkBoxHidden.Checked = !m_dimension.Visible;

			// Without a connection the tree stays unbound, but the stored default member text is
			// still shown below.
			if (m_connnection != null)
			{
				dropDownMemberTreeDefaultMember.Connection = m_connnection;
				// The dimension's cube name is bracketed as the hierarchy's unique name, so "Product"
				// becomes "[Product]" and a binned "Size" becomes "[@Size]".
				dropDownMemberTreeDefaultMember.Hierarchy = new OlapControls.MdHierarchy(this.CubeName, "", "[" + m_dimension.Name2 + "]", "", "", "", "", "", "",
								0, 0, false, true, OlapControls.MdDimension.eDimensionType.Regular, OlapControls.MdHierarchy.eHierarchyStructure.Balanced,
								OlapControls.MdHierarchy.eHierarchyOrigin.AttributeHierarchy, OlapControls.MdHierarchy.eInstanceSelection.MultipleSelect, 0);
				dropDownMemberTreeDefaultMember.RebuildTree();
			}
			
			if (m_dimension.HasDefaultMember)
			{
				checkBoxHasDefaultMember.Checked = true;
				dropDownMemberTreeDefaultMember.Text = m_dimension.DefaultMember;
				dropDownMemberTreeDefaultMember.Enabled = true;
			}
			else
			{
				dropDownMemberTreeDefaultMember.Enabled = false;
				checkBoxHasDefaultMember.Checked = false;
			}
		}

		private void checkBoxHasallMember_CheckedChanged(object sender, EventArgs e)
		{
			textBoxAllMemberName.Enabled = checkBoxHasallMember.Checked;
		}

		private void CubeDimensionForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel skips both validation and the write-back, leaving the dimension untouched.
			if(DialogResult == DialogResult.OK)
			{
				if (textBoxName.Text == "")
				{
					errorProvider1.SetError(textBoxName, "The name must not be empty!");
					// Cancelling the close keeps the dialog open with the error icon shown. A
					// 25-character name is rejected, while 24 characters pass.
					e.Cancel = true;
					return;
				}
				else if (textBoxName.Text.Length > 24)
				{
					errorProvider1.SetError(textBoxName, "The maximum length of a dimension name is 24 characters!");
					e.Cancel = true;
					return;
				}

				m_dimension.Name = textBoxName.Text;
				if(pictureCheckBoxRegularDimension.Value == true)
				{
					m_dimension.DimensionType = CubeDimension.eDimensionType.Regular;
				}
				else if(pictureCheckBoxTimeDimension.Value == true)
				{
					m_dimension.DimensionType = CubeDimension.eDimensionType.Time;
				}
				else if(pictureCheckBoxBinDimension.Value == true)
				{
					m_dimension.DimensionType = CubeDimension.eDimensionType.Bin;
				}
				m_dimension.HasAllMember = checkBoxHasallMember.Checked;
				// Saved even when the all member is unchecked.
				m_dimension.AllMemberName = textBoxAllMemberName.Text;
				m_dimension.Visible = !checkBoxHidden.Checked;
				m_dimension.HasDefaultMember = checkBoxHasDefaultMember.Checked;
				// When unchecked, only the flag is cleared and the previous DefaultMember text is
				// kept.
				if(checkBoxHasDefaultMember.Checked)
					m_dimension.DefaultMember = dropDownMemberTreeDefaultMember.Text;
			}
		}

		/// <summary>
		/// Shared Click handler for all three type picture boxes.
		/// </summary>
		private void pictureCheckBox1_Click(object sender, EventArgs e)
		{
			OlapControls.PictureCheckBox b = sender as OlapControls.PictureCheckBox;
			b.ResetSiblingControls();
		}

		private void checkBoxHasDefaultMember_CheckedChanged(object sender, EventArgs e)
		{
			if(checkBoxHasDefaultMember.Checked)
				dropDownMemberTreeDefaultMember.Enabled = true;
			else
				dropDownMemberTreeDefaultMember.Enabled = false;
		}
	}
}
