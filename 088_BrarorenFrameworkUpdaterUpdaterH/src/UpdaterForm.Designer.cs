namespace Braroren.Framework.Updater.UpdaterHMI
{
    partial class UpdaterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        private global::System.Windows.Forms.PictureBox m_PictureBox;
        private global::System.Windows.Forms.Panel m_BottomPanel;
        private global::System.Windows.Forms.Button m_CancelBtn;
        private global::System.Windows.Forms.Button m_OkBtn;
        private global::System.Windows.Forms.Panel m_ContentPanel;
        private global::System.Windows.Forms.Label m_DescriptionLbl;
        private global::System.Windows.Forms.ProgressBar m_ProgressBar;
        private global::System.Windows.Forms.ListView m_StepsLV;
        private global::System.Windows.Forms.ColumnHeader m_StepDetails;
        private global::System.Windows.Forms.ColumnHeader m_StepResult;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(UpdaterForm));
            this.m_PictureBox = new global::System.Windows.Forms.PictureBox();
            this.m_BottomPanel = new global::System.Windows.Forms.Panel();
            this.m_OkBtn = new global::System.Windows.Forms.Button();
            this.m_CancelBtn = new global::System.Windows.Forms.Button();
            this.m_ContentPanel = new global::System.Windows.Forms.Panel();
            this.m_StepsLV = new global::System.Windows.Forms.ListView();
            this.m_StepDetails = new global::System.Windows.Forms.ColumnHeader();
            this.m_StepResult = new global::System.Windows.Forms.ColumnHeader();
            this.m_ProgressBar = new global::System.Windows.Forms.ProgressBar();
            this.m_DescriptionLbl = new global::System.Windows.Forms.Label();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).BeginInit();
            this.m_BottomPanel.SuspendLayout();
            this.m_ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PictureBox
            // 
            this.m_PictureBox.BackColor = global::System.Drawing.Color.White;
            this.m_PictureBox.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.m_PictureBox.Image = global::Braroren.Framework.Updater.UpdaterHMI.Properties.Resources.UpdaterBanner;
            this.m_PictureBox.Location = new global::System.Drawing.Point(0, 0);
            this.m_PictureBox.Name = "m_PictureBox";
            this.m_PictureBox.Size = new global::System.Drawing.Size(130, 302);
            this.m_PictureBox.TabIndex = 0;
            this.m_PictureBox.TabStop = false;
            // 
            // m_BottomPanel
            // 
            this.m_BottomPanel.Controls.Add(this.m_OkBtn);
            this.m_BottomPanel.Controls.Add(this.m_CancelBtn);
            this.m_BottomPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.m_BottomPanel.Location = new global::System.Drawing.Point(0, 302);
            this.m_BottomPanel.Name = "m_BottomPanel";
            this.m_BottomPanel.Size = new global::System.Drawing.Size(603, 31);
            this.m_BottomPanel.TabIndex = 1;
            // 
            // m_OkBtn
            // 
            this.m_OkBtn.Enabled = false;
            this.m_OkBtn.Location = new global::System.Drawing.Point(432, 3);
            this.m_OkBtn.Name = "m_OkBtn";
            this.m_OkBtn.Size = new global::System.Drawing.Size(75, 23);
            this.m_OkBtn.TabIndex = 1;
            this.m_OkBtn.Text = "OK";
            this.m_OkBtn.UseVisualStyleBackColor = true;
            this.m_OkBtn.Click += new global::System.EventHandler(this.m_StartBtn_Click);
            // 
            // m_CancelBtn
            // 
            this.m_CancelBtn.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelBtn.Enabled = false;
            this.m_CancelBtn.Location = new global::System.Drawing.Point(513, 3);
            this.m_CancelBtn.Name = "m_CancelBtn";
            this.m_CancelBtn.Size = new global::System.Drawing.Size(75, 23);
            this.m_CancelBtn.TabIndex = 0;
            this.m_CancelBtn.Text = "Cancel";
            this.m_CancelBtn.UseVisualStyleBackColor = true;
            this.m_CancelBtn.Click += new global::System.EventHandler(this.m_CancelBtn_Click);
            // 
            // m_ContentPanel
            // 
            this.m_ContentPanel.Controls.Add(this.m_StepsLV);
            this.m_ContentPanel.Controls.Add(this.m_ProgressBar);
            this.m_ContentPanel.Controls.Add(this.m_DescriptionLbl);
            this.m_ContentPanel.Controls.Add(this.m_PictureBox);
            this.m_ContentPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_ContentPanel.Location = new global::System.Drawing.Point(0, 0);
            this.m_ContentPanel.Name = "m_ContentPanel";
            this.m_ContentPanel.Size = new global::System.Drawing.Size(603, 302);
            this.m_ContentPanel.TabIndex = 2;
            // 
            // m_StepsLV
            // 
            this.m_StepsLV.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.m_StepDetails,
            this.m_StepResult});
            this.m_StepsLV.HeaderStyle = global::System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_StepsLV.Location = new global::System.Drawing.Point(136, 76);
            this.m_StepsLV.Name = "m_StepsLV";
            this.m_StepsLV.Size = new global::System.Drawing.Size(452, 220);
            this.m_StepsLV.TabIndex = 35;
            this.m_StepsLV.UseCompatibleStateImageBehavior = false;
            this.m_StepsLV.View = global::System.Windows.Forms.View.Details;
            // 
            // m_StepDetails
            // 
            this.m_StepDetails.Text = "";
            this.m_StepDetails.Width = 200;
            // 
            // m_StepResult
            // 
            this.m_StepResult.Text = "";
            this.m_StepResult.Width = 200;
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new global::System.Drawing.Point(136, 47);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new global::System.Drawing.Size(452, 23);
            this.m_ProgressBar.TabIndex = 34;
            // 
            // m_DescriptionLbl
            // 
            this.m_DescriptionLbl.Location = new global::System.Drawing.Point(136, 9);
            this.m_DescriptionLbl.Name = "m_DescriptionLbl";
            this.m_DescriptionLbl.Size = new global::System.Drawing.Size(444, 35);
            this.m_DescriptionLbl.TabIndex = 33;
            this.m_DescriptionLbl.Text = "Welcome to the domovea software updater.";
            // 
            // UpdaterForm
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelBtn;
            this.ClientSize = new global::System.Drawing.Size(603, 333);
            this.Controls.Add(this.m_ContentPanel);
            this.Controls.Add(this.m_BottomPanel);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdaterForm";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updater";
            this.Load += new global::System.EventHandler(this.UpdaterForm_Load);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).EndInit();
            this.m_BottomPanel.ResumeLayout(false);
            this.m_ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
