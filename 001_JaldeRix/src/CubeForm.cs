/*
 * Edits a cube project's name and cube file path in a modal dialog. The CubeProject setter fills
 * both text boxes and must run before Accept, which writes the trimmed values back into that same
 * project instance. Browse picks a .cub path. Accept is handed to DialogLayout.End and returns
 * false, leaving the project untouched, when DialogLayout.NameIsGiven rejects the name box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// Properties of the cube: its name and the cube file the build writes.
    /// </summary>
    public class CubeForm : Form
    {
        private CubeProject m_cubeProject;
        private TextBox textBoxName, textBoxCubeFile;

        public CubeForm()
        {
            DialogLayout.Begin(this, "Cube Properties");
            textBoxName = DialogLayout.Row(this, "Cube name:", DialogLayout.Text(""));
            textBoxCubeFile = DialogLayout.Row(this, "Cube file:", DialogLayout.Text(""));
            Button buttonBrowse = DialogLayout.Row(this, "", new Button());
            buttonBrowse.Text = "Browse...";
            buttonBrowse.Width = 90;
            buttonBrowse.Click += buttonBrowse_Click;
            DialogLayout.End(this, Accept);
        }

        public CubeProject CubeProject
        {
            get { return m_cubeProject; }
            set
            {
                m_cubeProject = value;
                textBoxName.Text = value.CubeName;
                textBoxCubeFile.Text = value.CubeFile;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Cube Files (*.cub)|*.cub";
                dialog.Title = "Cube File";
                // Proposes a file name: with no file yet, the cube name plus ".cub", so "Sales"
                // gives "Sales.cub"; otherwise only the file-name part of the current path.
                dialog.FileName = string.IsNullOrEmpty(textBoxCubeFile.Text) ? textBoxName.Text + ".cub" : Path.GetFileName(textBoxCubeFile.Text);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxCubeFile.Text = dialog.FileName;
            }
        }

        private bool Accept()
        {
            if (!DialogLayout.NameIsGiven(textBoxName))
                return false;
            // The caller's own object is changed here, which is why EditCubeProperties records the
            // old name before showing this dialog.
            m_cubeProject.CubeName = textBoxName.Text.Trim();
            m_cubeProject.CubeFile = textBoxCubeFile.Text.Trim();
            return true;
        }
    }
}
