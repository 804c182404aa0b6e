namespace Quavavan.View
{
  partial class FontAddProgressPane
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
      System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontAddProgressPane));
      this.pictureBox = new System.Windows.Forms.PictureBox();
      this.progressBar = new System.Windows.Forms.ProgressBar();
      this.progressMessage = new System.Windows.Forms.Label();
      tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(this.pictureBox, 1, 0);
      tableLayoutPanel1.Controls.Add(this.progressBar, 1, 1);
      tableLayoutPanel1.Controls.Add(this.progressMessage, 1, 2);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // pictureBox
      // 
      resources.ApplyResources(this.pictureBox, "pictureBox");
      this.pictureBox.Image = ViewResources.GoogleFonts;
      this.pictureBox.Name = "pictureBox";
      this.pictureBox.TabStop = false;
      // 
      // progressBar
      // 
      resources.ApplyResources(this.progressBar, "progressBar");
      this.progressBar.MarqueeAnimationSpeed = 10;
      this.progressBar.Name = "progressBar";
      // 
      // progressMessage
      // 
      resources.ApplyResources(this.progressMessage, "progressMessage");
      this.progressMessage.Name = "progressMessage";
      // 
      // FontAddProgressPane
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(tableLayoutPanel1);
      this.Name = "FontAddProgressPane";
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.PictureBox pictureBox;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.Label progressMessage;
  }
}
