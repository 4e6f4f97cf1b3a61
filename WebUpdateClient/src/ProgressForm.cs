/*
 * A small window with no control box, shown by LForm.checkLicence while it validates the stored
 * licence codes and closed when that check ends.
 */
using System.Windows.Forms;

namespace WebUpdateClient
{
    public class ProgressForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;

        public ProgressForm()
        {
            InitializeComponent();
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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Veuillez patienter pendant la vérification des licences";
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 34);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Name = "ProgressForm";
            this.Text = "Vérification des licence";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
