namespace WinFormsTestApp
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label7;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.ProcessorData = new System.Windows.Forms.TextBox();
            this.ProductList = new System.Windows.Forms.ComboBox();
            this.AnalysisResults = new System.Windows.Forms.TextBox();
            this.Year = new System.Windows.Forms.ComboBox();
            this.DisplayAnalysis = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ReportingLevel = new System.Windows.Forms.ComboBox();
            this.ReportingLevelLabel = new System.Windows.Forms.Label();
            this.tbCriticalIssues = new System.Windows.Forms.TextBox();
            this.browser = new System.Windows.Forms.WebBrowser();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.useSimpleOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useRenderedOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(5, 452);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(184, 25);
            label1.TabIndex = 0;
            label1.Text = "Processor Status:";
            // 
            // ProcessorData
            // 
            this.ProcessorData.Location = new System.Drawing.Point(10, 484);
            this.ProcessorData.Multiline = true;
            this.ProcessorData.Name = "ProcessorData";
            this.ProcessorData.ReadOnly = true;
            this.ProcessorData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ProcessorData.Size = new System.Drawing.Size(421, 219);
            this.ProcessorData.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(484, 75);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(153, 25);
            label2.TabIndex = 4;
            label2.Text = "Select Product";
            // 
            // ProductList
            // 
            this.ProductList.FormattingEnabled = true;
            this.ProductList.Location = new System.Drawing.Point(697, 75);
            this.ProductList.Name = "ProductList";
            this.ProductList.Size = new System.Drawing.Size(215, 24);
            this.ProductList.TabIndex = 2;
            this.ProductList.SelectedIndexChanged += new System.EventHandler(this.ProductList_SelectedIndexChanged);
            // 
            // AnalysisResults
            // 
            this.AnalysisResults.Location = new System.Drawing.Point(489, 159);
            this.AnalysisResults.Multiline = true;
            this.AnalysisResults.Name = "AnalysisResults";
            this.AnalysisResults.ReadOnly = true;
            this.AnalysisResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.AnalysisResults.Size = new System.Drawing.Size(423, 282);
            this.AnalysisResults.TabIndex = 3;
            this.AnalysisResults.TextChanged += new System.EventHandler(this.AnalysisResults_TextChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(484, 26);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(204, 25);
            label3.TabIndex = 6;
            label3.Text = "Select Product Year";
            // 
            // Year
            // 
            this.Year.FormattingEnabled = true;
            this.Year.Location = new System.Drawing.Point(746, 26);
            this.Year.Name = "Year";
            this.Year.Size = new System.Drawing.Size(166, 24);
            this.Year.TabIndex = 5;
            this.Year.SelectedIndexChanged += new System.EventHandler(this.Year_SelectedIndexChanged);
            // 
            // DisplayAnalysis
            // 
            this.DisplayAnalysis.Location = new System.Drawing.Point(489, 484);
            this.DisplayAnalysis.Multiline = true;
            this.DisplayAnalysis.Name = "DisplayAnalysis";
            this.DisplayAnalysis.ReadOnly = true;
            this.DisplayAnalysis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DisplayAnalysis.Size = new System.Drawing.Size(424, 208);
            this.DisplayAnalysis.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(484, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(217, 25);
            this.label4.TabIndex = 8;
            this.label4.Text = "Hardware Information";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(484, 452);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(196, 25);
            this.label5.TabIndex = 9;
            this.label5.Text = "Display Information";
            // 
            // ReportingLevel
            // 
            this.ReportingLevel.FormattingEnabled = true;
            this.ReportingLevel.Location = new System.Drawing.Point(10, 75);
            this.ReportingLevel.Name = "ReportingLevel";
            this.ReportingLevel.Size = new System.Drawing.Size(424, 24);
            this.ReportingLevel.TabIndex = 10;
            this.ReportingLevel.SelectedIndexChanged += new System.EventHandler(this.ReportingLevel_SelectedIndexChanged);
            // 
            // ReportingLevelLabel
            // 
            this.ReportingLevelLabel.AutoSize = true;
            this.ReportingLevelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReportingLevelLabel.Location = new System.Drawing.Point(5, 38);
            this.ReportingLevelLabel.Name = "ReportingLevelLabel";
            this.ReportingLevelLabel.Size = new System.Drawing.Size(278, 25);
            this.ReportingLevelLabel.TabIndex = 11;
            this.ReportingLevelLabel.Text = "Information Level to Display";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.Location = new System.Drawing.Point(5, 127);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(155, 25);
            label7.TabIndex = 12;
            label7.Text = "Critical Issues:";
            // 
            // tbCriticalIssues
            // 
            this.tbCriticalIssues.Location = new System.Drawing.Point(10, 159);
            this.tbCriticalIssues.Multiline = true;
            this.tbCriticalIssues.Name = "tbCriticalIssues";
            this.tbCriticalIssues.ReadOnly = true;
            this.tbCriticalIssues.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCriticalIssues.Size = new System.Drawing.Size(421, 282);
            this.tbCriticalIssues.TabIndex = 13;
            // 
            // browser
            // 
            this.browser.Location = new System.Drawing.Point(0, 123);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(913, 582);
            this.browser.TabIndex = 15;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(775, 711);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(166, 68);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.useSimpleOutputToolStripMenuItem,
            this.useRenderedOutputToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(226, 26);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(62, 24);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(941, 28);
            this.menuStrip1.TabIndex = 14;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // useSimpleOutputToolStripMenuItem
            // 
            this.useSimpleOutputToolStripMenuItem.Name = "useSimpleOutputToolStripMenuItem";
            this.useSimpleOutputToolStripMenuItem.Size = new System.Drawing.Size(226, 26);
            this.useSimpleOutputToolStripMenuItem.Text = "Use Simple Output";
            this.useSimpleOutputToolStripMenuItem.Click += new System.EventHandler(this.useSimpleOutputToolStripMenuItem_Click);
            // 
            // useRenderedOutputToolStripMenuItem
            // 
            this.useRenderedOutputToolStripMenuItem.Name = "useRenderedOutputToolStripMenuItem";
            this.useRenderedOutputToolStripMenuItem.Size = new System.Drawing.Size(226, 26);
            this.useRenderedOutputToolStripMenuItem.Text = "Use Rendered Output";
            this.useRenderedOutputToolStripMenuItem.Click += new System.EventHandler(this.useRenderedOutputToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(941, 781);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.browser);
            this.Controls.Add(this.tbCriticalIssues);
            this.Controls.Add(label7);
            this.Controls.Add(this.ReportingLevelLabel);
            this.Controls.Add(this.ReportingLevel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.DisplayAnalysis);
            this.Controls.Add(label3);
            this.Controls.Add(this.Year);
            this.Controls.Add(label2);
            this.Controls.Add(this.AnalysisResults);
            this.Controls.Add(this.ProductList);
            this.Controls.Add(this.ProcessorData);
            this.Controls.Add(label1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "System Requirements Analysis";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ProcessorData;
        private System.Windows.Forms.ComboBox ProductList;
        private System.Windows.Forms.TextBox AnalysisResults;
        private System.Windows.Forms.ComboBox Year;
        private System.Windows.Forms.TextBox DisplayAnalysis;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox ReportingLevel;
        private System.Windows.Forms.Label ReportingLevelLabel;
        private System.Windows.Forms.TextBox tbCriticalIssues;
        private System.Windows.Forms.WebBrowser browser;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem useSimpleOutputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useRenderedOutputToolStripMenuItem;
    }
}
