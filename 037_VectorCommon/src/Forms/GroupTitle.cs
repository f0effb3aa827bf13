/*
 * Builds a group header from a text label, a picture to the label's right and one tooltip shared
 * by both. Its public properties pass straight through to those child controls. When the label's
 * text or size changes, and again on Load, ResetImagePosition moves the picture so it stays just
 * right of the label.
 */
namespace Vector.Common.Forms
{
#pragma warning disable 1591
    partial class GroupTitle : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Заголовок вертикальной группы с кнопками
        /// </summary>
        public GroupTitle()
        {
            InitializeComponent();
            // Sets GDI text rendering on the label so its measured width matches what is drawn,
            // which matters because the picture is placed from that width.
            mTitel.UseCompatibleTextRendering = false;
            if (this.DesignMode)
            {
                mTitel.AutoSize = true;
                mTitel.PerformLayout();
                ResetImagePosition();
            }
        }
        /// <summary>
        /// Текст заголовка группы
        /// </summary>
        public string Title
        {
            get
            {
                return mTitel.Text;
            }
            set
            {
                // Setting the text raises the label's TextChanged, so the picture is moved without
                // a separate call.
                mTitel.Text = value;
            }
        }

        /// <summary>
        /// Horizontal distance from the label's edge to where its text starts, the label's left
        /// padding plus its left margin.
        /// </summary>
        internal int TitelOffset => 
            mTitel.Padding.Left + mTitel.Margin.Left;

        /// <summary>
        /// Вспомогательное изображение в заголовке
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                return mImage.Image;
            }
            set
            {
                mImage.Image = value;
            }
        }

        /// <summary>
        /// Подсказка для текста
        /// </summary>
        public string TitleToolTip
        {
            get
            {
                return mToolTip.GetToolTip(mTitel);
            }
           set
            {
                // The tip is attached only to the label, so hovering the picture shows
                // ImageToolTip instead.
                mToolTip.SetToolTip(mTitel, value);
            }
        }

        /// <summary>
        /// Подсказка для картинки
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                return mToolTip.GetToolTip(mImage);
            }
            set
            {
                mToolTip.SetToolTip(mImage, value);
            }
        }

        /// <summary>
        /// Время показа всплывающей подсказки
        /// </summary>
        public int ToolTipPopupTime
        {
            get
            {
                return mToolTip.AutoPopDelay;
            }
            set
            {
                // Values above 32767 are stored as 32000: setting 40000 stores 32000, while 32767
                // and smaller values are stored unchanged.
                if (value > 32767)
                {
                    mToolTip.AutoPopDelay = 32000;
                }
                else
                {
                    mToolTip.AutoPopDelay = value;
                }
            }
        }

        private void mTitel_TextChanged(object sender, System.EventArgs e)
        {
            ResetImagePosition();
        }

        private void mTitel_SizeChanged(object sender, System.EventArgs e)
        {
            ResetImagePosition();
        }

        private void ResetImagePosition()
        {
            // Only the X coordinate changes: a label at Left 10 and Width 120 puts the picture at
            // X 130, keeping its current Y.
            mImage.Location = new System.Drawing.Point(mTitel.Left + mTitel.Width, mImage.Location.Y);
        }

        private void GroupTitle_Load(object sender, System.EventArgs e)
        {
            ResetImagePosition();
        }
    }
#pragma warning restore 1591
}
