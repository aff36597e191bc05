namespace EMLtoPSTConverter
{
    partial class configuration
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label introLabel;
        private System.Windows.Forms.Button checkOutlookButton;
        private System.Windows.Forms.Button testProfileButton;
        private System.Windows.Forms.Button fixProfileButton;
        private System.Windows.Forms.Button createProfileButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label step1Label;
        private System.Windows.Forms.Label step2Label;
        private System.Windows.Forms.Label step3Label;
        private System.Windows.Forms.Label fixProfileLabel;
        private System.Windows.Forms.Label outlookError;
        private System.Windows.Forms.Label outlookValid;
        private System.Windows.Forms.Label noProfileLabel;
        private System.Windows.Forms.LinkLabel outlookSource2010;
        private System.Windows.Forms.Label profileConfiguredLabel;
        private System.Windows.Forms.Label profileNotValid;
        private System.Windows.Forms.LinkLabel redemptionSource;
        private System.Windows.Forms.Label profileValid;
        private System.Windows.Forms.Label noteLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.introLabel = new System.Windows.Forms.Label();
            this.checkOutlookButton = new System.Windows.Forms.Button();
            this.testProfileButton = new System.Windows.Forms.Button();
            this.fixProfileButton = new System.Windows.Forms.Button();
            this.createProfileButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.step1Label = new System.Windows.Forms.Label();
            this.step2Label = new System.Windows.Forms.Label();
            this.step3Label = new System.Windows.Forms.Label();
            this.fixProfileLabel = new System.Windows.Forms.Label();
            this.outlookError = new System.Windows.Forms.Label();
            this.outlookValid = new System.Windows.Forms.Label();
            this.noProfileLabel = new System.Windows.Forms.Label();
            this.outlookSource2010 = new System.Windows.Forms.LinkLabel();
            this.profileConfiguredLabel = new System.Windows.Forms.Label();
            this.profileNotValid = new System.Windows.Forms.Label();
            this.redemptionSource = new System.Windows.Forms.LinkLabel();
            this.profileValid = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // introLabel
            // 
            this.introLabel.AutoSize = true;
            this.introLabel.Location = new System.Drawing.Point(33, 21);
            this.introLabel.Name = "introLabel";
            this.introLabel.Size = new System.Drawing.Size(541, 13);
            this.introLabel.TabIndex = 0;
            this.introLabel.Text = "Follow the steps below to check that Microsoft Outlook is ready to convert EML files to PST.";
            // 
            // checkOutlookButton
            // 
            this.checkOutlookButton.Location = new System.Drawing.Point(251, 79);
            this.checkOutlookButton.Name = "checkOutlookButton";
            this.checkOutlookButton.Size = new System.Drawing.Size(176, 23);
            this.checkOutlookButton.TabIndex = 1;
            this.checkOutlookButton.Text = "Check Outlook";
            this.checkOutlookButton.UseVisualStyleBackColor = true;
            this.checkOutlookButton.Click += new System.EventHandler(this.checkOutlookButton_Click);
            // 
            // testProfileButton
            // 
            this.testProfileButton.Location = new System.Drawing.Point(251, 282);
            this.testProfileButton.Name = "testProfileButton";
            this.testProfileButton.Size = new System.Drawing.Size(176, 23);
            this.testProfileButton.TabIndex = 2;
            this.testProfileButton.Text = "Test Outlook Profile";
            this.testProfileButton.UseVisualStyleBackColor = true;
            this.testProfileButton.Click += new System.EventHandler(this.testProfileButton_Click);
            // 
            // fixProfileButton
            // 
            this.fixProfileButton.Location = new System.Drawing.Point(251, 385);
            this.fixProfileButton.Name = "fixProfileButton";
            this.fixProfileButton.Size = new System.Drawing.Size(216, 23);
            this.fixProfileButton.TabIndex = 3;
            this.fixProfileButton.Text = "Fix Profile";
            this.fixProfileButton.UseVisualStyleBackColor = true;
            this.fixProfileButton.Visible = false;
            this.fixProfileButton.Click += new System.EventHandler(this.fixProfileButton_Click);
            // 
            // createProfileButton
            // 
            this.createProfileButton.Location = new System.Drawing.Point(251, 162);
            this.createProfileButton.Name = "createProfileButton";
            this.createProfileButton.Size = new System.Drawing.Size(176, 23);
            this.createProfileButton.TabIndex = 4;
            this.createProfileButton.Text = "Check Outlook Profile";
            this.createProfileButton.UseVisualStyleBackColor = true;
            this.createProfileButton.Click += new System.EventHandler(this.createProfileButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(286, 429);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // step1Label
            // 
            this.step1Label.AutoSize = true;
            this.step1Label.Location = new System.Drawing.Point(141, 84);
            this.step1Label.Name = "step1Label";
            this.step1Label.Size = new System.Drawing.Size(38, 13);
            this.step1Label.TabIndex = 6;
            this.step1Label.Text = "Step 1";
            // 
            // step2Label
            // 
            this.step2Label.AutoSize = true;
            this.step2Label.Location = new System.Drawing.Point(141, 167);
            this.step2Label.Name = "step2Label";
            this.step2Label.Size = new System.Drawing.Size(38, 13);
            this.step2Label.TabIndex = 7;
            this.step2Label.Text = "Step 2";
            // 
            // step3Label
            // 
            this.step3Label.AutoSize = true;
            this.step3Label.Location = new System.Drawing.Point(141, 287);
            this.step3Label.Name = "step3Label";
            this.step3Label.Size = new System.Drawing.Size(38, 13);
            this.step3Label.TabIndex = 8;
            this.step3Label.Text = "Step 3";
            // 
            // fixProfileLabel
            // 
            this.fixProfileLabel.AutoSize = true;
            this.fixProfileLabel.Location = new System.Drawing.Point(91, 390);
            this.fixProfileLabel.Name = "fixProfileLabel";
            this.fixProfileLabel.Size = new System.Drawing.Size(143, 13);
            this.fixProfileLabel.TabIndex = 9;
            this.fixProfileLabel.Text = "Register Redemption.dll:";
            this.fixProfileLabel.Visible = false;
            // 
            // outlookError
            // 
            this.outlookError.AutoSize = true;
            this.outlookError.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outlookError.ForeColor = System.Drawing.Color.Red;
            this.outlookError.Location = new System.Drawing.Point(47, 124);
            this.outlookError.Name = "outlookError";
            this.outlookError.Size = new System.Drawing.Size(528, 13);
            this.outlookError.TabIndex = 10;
            this.outlookError.Text = "Microsoft Outlook is not installed in your system. Please install it first.";
            this.outlookError.Visible = false;
            // 
            // outlookValid
            // 
            this.outlookValid.AutoSize = true;
            this.outlookValid.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outlookValid.ForeColor = System.Drawing.Color.ForestGreen;
            this.outlookValid.Location = new System.Drawing.Point(201, 124);
            this.outlookValid.Name = "outlookValid";
            this.outlookValid.Size = new System.Drawing.Size(110, 13);
            this.outlookValid.TabIndex = 11;
            this.outlookValid.Text = "Outlook is installed.";
            this.outlookValid.Visible = false;
            // 
            // noProfileLabel
            // 
            this.noProfileLabel.AutoSize = true;
            this.noProfileLabel.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noProfileLabel.ForeColor = System.Drawing.Color.Red;
            this.noProfileLabel.Location = new System.Drawing.Point(47, 205);
            this.noProfileLabel.Name = "noProfileLabel";
            this.noProfileLabel.Size = new System.Drawing.Size(591, 13);
            this.noProfileLabel.TabIndex = 12;
            this.noProfileLabel.Text = "Your Microsoft Outlook profile is not configured. See how to create one in this guide:";
            this.noProfileLabel.Visible = false;
            // 
            // outlookSource2010
            // 
            this.outlookSource2010.AutoSize = true;
            this.outlookSource2010.Location = new System.Drawing.Point(47, 236);
            this.outlookSource2010.Name = "outlookSource2010";
            this.outlookSource2010.Size = new System.Drawing.Size(423, 13);
            this.outlookSource2010.TabIndex = 13;
            this.outlookSource2010.TabStop = true;
            this.outlookSource2010.Text = "http://download.microsoft.com/documents/uk/office/howto/How_to_open_an_Outlook_.pst_file_no_link.pdf";
            this.outlookSource2010.Visible = false;
            this.outlookSource2010.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.outlookSource2010_LinkClicked);
            // 
            // profileConfiguredLabel
            // 
            this.profileConfiguredLabel.AutoSize = true;
            this.profileConfiguredLabel.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profileConfiguredLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.profileConfiguredLabel.Location = new System.Drawing.Point(201, 223);
            this.profileConfiguredLabel.Name = "profileConfiguredLabel";
            this.profileConfiguredLabel.Size = new System.Drawing.Size(110, 13);
            this.profileConfiguredLabel.TabIndex = 14;
            this.profileConfiguredLabel.Text = "Profile configured.";
            this.profileConfiguredLabel.Visible = false;
            // 
            // profileNotValid
            // 
            this.profileNotValid.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profileNotValid.ForeColor = System.Drawing.Color.Red;
            this.profileNotValid.Location = new System.Drawing.Point(47, 315);
            this.profileNotValid.Name = "profileNotValid";
            this.profileNotValid.Size = new System.Drawing.Size(567, 32);
            this.profileNotValid.TabIndex = 15;
            this.profileNotValid.Text = "It appears that your profile is not correctly configured. Download Redemption from the link below, then press Fix Profile.";
            this.profileNotValid.Visible = false;
            // 
            // redemptionSource
            // 
            this.redemptionSource.AutoSize = true;
            this.redemptionSource.Location = new System.Drawing.Point(47, 357);
            this.redemptionSource.Name = "redemptionSource";
            this.redemptionSource.Size = new System.Drawing.Size(364, 13);
            this.redemptionSource.TabIndex = 16;
            this.redemptionSource.TabStop = true;
            this.redemptionSource.Text = "https://sourceforge.net/projects/dimastr/files/";
            this.redemptionSource.Visible = false;
            this.redemptionSource.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.redemptionSource_LinkClicked);
            // 
            // profileValid
            // 
            this.profileValid.AutoSize = true;
            this.profileValid.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profileValid.ForeColor = System.Drawing.Color.ForestGreen;
            this.profileValid.Location = new System.Drawing.Point(201, 334);
            this.profileValid.Name = "profileValid";
            this.profileValid.Size = new System.Drawing.Size(110, 13);
            this.profileValid.TabIndex = 17;
            this.profileValid.Text = "Profile is valid.";
            this.profileValid.Visible = false;
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.noteLabel.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noteLabel.Location = new System.Drawing.Point(174, 45);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(378, 13);
            this.noteLabel.TabIndex = 18;
            this.noteLabel.Text = "Note: Microsoft Outlook must be installed and configured.";
            // 
            // configuration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 464);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.profileValid);
            this.Controls.Add(this.redemptionSource);
            this.Controls.Add(this.profileNotValid);
            this.Controls.Add(this.profileConfiguredLabel);
            this.Controls.Add(this.outlookSource2010);
            this.Controls.Add(this.noProfileLabel);
            this.Controls.Add(this.outlookValid);
            this.Controls.Add(this.outlookError);
            this.Controls.Add(this.fixProfileLabel);
            this.Controls.Add(this.step3Label);
            this.Controls.Add(this.step2Label);
            this.Controls.Add(this.step1Label);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.createProfileButton);
            this.Controls.Add(this.fixProfileButton);
            this.Controls.Add(this.testProfileButton);
            this.Controls.Add(this.checkOutlookButton);
            this.Controls.Add(this.introLabel);
            this.MaximizeBox = false;
            this.Name = "configuration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
