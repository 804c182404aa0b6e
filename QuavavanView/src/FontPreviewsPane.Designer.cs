namespace Quavavan.View
{
  partial class FontPreviewsPane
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontPreviewsPane));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.PreviewsListView = new PreviewsListView();
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.LargeFontButton = new System.Windows.Forms.ToolStripButton();
      this.MediumFontButton = new System.Windows.Forms.ToolStripButton();
      this.SmallFontButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.FontCountLabel = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.LivePreviewToggleButton = new System.Windows.Forms.ToolStripButton();
      this.QuickFindTextBox = new TextBoxIcon();
      this.tableLayoutPanel1.SuspendLayout();
      this.toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
      this.tableLayoutPanel1.Controls.Add(this.PreviewsListView, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.toolStrip, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.QuickFindTextBox, 0, 1);
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // PreviewsListView
      // 
      resources.ApplyResources(this.PreviewsListView, "PreviewsListView");
      this.PreviewsListView.Name = "PreviewsListView";
      this.PreviewsListView.PreviewSize = PreviewListViewItem.PreviewSizeEnum.Small;
      this.PreviewsListView.PreviewText = null;
      this.PreviewsListView.QuickFindText = null;
      // 
      // toolStrip
      // 
      this.toolStrip.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.toolStrip, "toolStrip");
      this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LargeFontButton,
            this.MediumFontButton,
            this.SmallFontButton,
            this.toolStripLabel1,
            this.FontCountLabel,
            this.toolStripSeparator1,
            this.LivePreviewToggleButton});
      this.toolStrip.Name = "toolStrip";
      // 
      // LargeFontButton
      // 
      this.LargeFontButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.LargeFontButton.Image = ViewResources.LargePreview;
      resources.ApplyResources(this.LargeFontButton, "LargeFontButton");
      this.LargeFontButton.Name = "LargeFontButton";
      this.LargeFontButton.Click += new System.EventHandler(this.FontPreviewSizeButton_Click);
      // 
      // MediumFontButton
      // 
      this.MediumFontButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.MediumFontButton.Image = ViewResources.MediumPreview;
      resources.ApplyResources(this.MediumFontButton, "MediumFontButton");
      this.MediumFontButton.Name = "MediumFontButton";
      this.MediumFontButton.Click += new System.EventHandler(this.FontPreviewSizeButton_Click);
      // 
      // SmallFontButton
      // 
      this.SmallFontButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.SmallFontButton.Image = ViewResources.SmallPreview;
      resources.ApplyResources(this.SmallFontButton, "SmallFontButton");
      this.SmallFontButton.Name = "SmallFontButton";
      this.SmallFontButton.Click += new System.EventHandler(this.FontPreviewSizeButton_Click);
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripLabel1.Name = "toolStripLabel1";
      resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
      // 
      // FontCountLabel
      // 
      this.FontCountLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.FontCountLabel.Name = "FontCountLabel";
      resources.ApplyResources(this.FontCountLabel, "FontCountLabel");
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // LivePreviewToggleButton
      // 
      this.LivePreviewToggleButton.Checked = true;
      this.LivePreviewToggleButton.CheckOnClick = true;
      this.LivePreviewToggleButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.LivePreviewToggleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.LivePreviewToggleButton.Image = ViewResources.LivePreviews;
      resources.ApplyResources(this.LivePreviewToggleButton, "LivePreviewToggleButton");
      this.LivePreviewToggleButton.Name = "LivePreviewToggleButton";
      this.LivePreviewToggleButton.CheckStateChanged += new System.EventHandler(this.LivePreviewToggleButton_CheckStateChanged);
      // 
      // QuickFindTextBox
      // 
      resources.ApplyResources(this.QuickFindTextBox, "QuickFindTextBox");
      this.QuickFindTextBox.Name = "QuickFindTextBox";
      this.QuickFindTextBox.TextChanged += new System.EventHandler(this.QuickFindTextBox_TextChanged);
      // 
      // FontPreviewsPane
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "FontPreviewsPane";
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private PreviewsListView PreviewsListView;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton LargeFontButton;
    private System.Windows.Forms.ToolStripButton MediumFontButton;
    private System.Windows.Forms.ToolStripButton SmallFontButton;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    private System.Windows.Forms.ToolStripLabel FontCountLabel;
    private TextBoxIcon QuickFindTextBox;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton LivePreviewToggleButton;
  }
}
