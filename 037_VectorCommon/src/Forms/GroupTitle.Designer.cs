namespace Vector.Common.Forms
{
    partial class GroupTitle
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Выбрать, следует ли очищать управляемые ресурсы (true) или нет (false).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupTitle));
            this.mTitel = new System.Windows.Forms.Label();
            this.mBackGround = new DevComponents.DotNetBar.LabelX();
            this.mImage = new System.Windows.Forms.PictureBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mImage)).BeginInit();
            this.SuspendLayout();
            // 
            // mTitel
            // 
            resources.ApplyResources(this.mTitel, "mTitel");
            this.mTitel.BackColor = System.Drawing.SystemColors.Control;
            this.mTitel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTitel.Name = "mTitel";
            this.mTitel.SizeChanged += new System.EventHandler(this.mTitel_SizeChanged);
            this.mTitel.TextChanged += new System.EventHandler(this.mTitel_TextChanged);
            // 
            // mBackGround
            // 
            this.mBackGround.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.mBackGround.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mBackGround.BackgroundStyle.BorderBottomColor = System.Drawing.SystemColors.ControlLight;
            this.mBackGround.BackgroundStyle.BorderBottomWidth = 1;
            this.mBackGround.BackgroundStyle.Class = "";
            this.mBackGround.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.mBackGround, "mBackGround");
            this.mBackGround.Name = "mBackGround";
            // 
            // mImage
            // 
            this.mImage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mImage, "mImage");
            this.mImage.Name = "mImage";
            this.mImage.TabStop = false;
            // 
            // GroupTitle
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mImage);
            this.Controls.Add(this.mTitel);
            this.Controls.Add(this.mBackGround);
            this.Name = "GroupTitle";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.GroupTitle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label mTitel;
        private DevComponents.DotNetBar.LabelX mBackGround;
        private System.Windows.Forms.PictureBox mImage;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
