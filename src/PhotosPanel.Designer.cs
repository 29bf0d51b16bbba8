namespace gizmorip4
{
    partial class PhotosPanel
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.top_edge = new System.Windows.Forms.Panel();
            this.customVerticalScrollbar1 = new CustomVerticalScrollbar();
            this.ImageContainer = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // top_edge
            // 
            this.top_edge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.top_edge.BackgroundImage = global::gizmorip4.Properties.Resources.top_edge_fade;
            this.top_edge.Location = new System.Drawing.Point(0, 0);
            this.top_edge.Name = "top_edge";
            this.top_edge.Size = new System.Drawing.Size(576, 14);
            this.top_edge.TabIndex = 0;
            // 
            // customVerticalScrollbar1
            // 
            this.customVerticalScrollbar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customVerticalScrollbar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customVerticalScrollbar1.Location = new System.Drawing.Point(563, 20);
            this.customVerticalScrollbar1.Name = "customVerticalScrollbar1";
            this.customVerticalScrollbar1.Position = 0;
            this.customVerticalScrollbar1.Size = new System.Drawing.Size(10, 390);
            this.customVerticalScrollbar1.TabIndex = 1;
            // 
            // ImageContainer
            // 
            this.ImageContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageContainer.Location = new System.Drawing.Point(0, 14);
            this.ImageContainer.Name = "ImageContainer";
            this.ImageContainer.Size = new System.Drawing.Size(557, 399);
            this.ImageContainer.TabIndex = 2;
            // 
            // PhotosPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.ImageContainer);
            this.Controls.Add(this.customVerticalScrollbar1);
            this.Controls.Add(this.top_edge);
            this.Name = "PhotosPanel";
            this.Size = new System.Drawing.Size(576, 413);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel top_edge;
        private CustomVerticalScrollbar customVerticalScrollbar1;
        private System.Windows.Forms.Panel ImageContainer;
    }
}
