namespace Quavavan.View
{
  partial class GoogleEnablePane
  {
    private System.ComponentModel.IContainer components = null;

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
      System.Windows.Forms.PictureBox pictureBox1;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoogleEnablePane));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.googleInfoText = new System.Windows.Forms.LinkLabel();
      this.EnableButton = new System.Windows.Forms.Button();
      pictureBox1 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pictureBox1
      // 
      resources.ApplyResources(pictureBox1, "pictureBox1");
      pictureBox1.Image = ViewResources.GoogleFonts;
      pictureBox1.Name = "pictureBox1";
      pictureBox1.TabStop = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(pictureBox1, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.googleInfoText, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.EnableButton, 1, 2);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // googleInfoText
      // 
      resources.ApplyResources(this.googleInfoText, "googleInfoText");
      this.googleInfoText.Name = "googleInfoText";
      this.googleInfoText.TabStop = true;
      this.googleInfoText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.googleInfoText_LinkClicked);
      // 
      // EnableButton
      // 
      resources.ApplyResources(this.EnableButton, "EnableButton");
      this.EnableButton.Name = "EnableButton";
      this.EnableButton.UseVisualStyleBackColor = true;
      this.EnableButton.Click += new System.EventHandler(this.EnableButton_Click);
      // 
      // GoogleEnablePane
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "GoogleEnablePane";
      ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.LinkLabel googleInfoText;
    private System.Windows.Forms.Button EnableButton;
  }
}
