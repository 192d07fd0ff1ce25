/*
 * Wraps a button, image, stack panel and text block, declared in the XAML half of this partial
 * class, into one icon-plus-label control. Each property here reads and writes one inner element
 * directly, so no value is kept in a field of its own, and using any of them before
 * InitializeComponent has created the elements fails. The DirectRef getters hand out those same
 * elements for settings the wrappers leave out.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CustomControls
{
    public partial class IconButton : UserControl
    {

        #region CustomControl Properties

        # region Button

        public Thickness BtnMargin
        {
            set { btn.Margin = value; }
            get { return btn.Margin; }
        }

        public Thickness BtnPadding
        {
            set { btn.Padding = value; }
            get { return btn.Padding; }
        }

        public HorizontalAlignment BtnHorizontalAlignment
        {
            set { btn.HorizontalAlignment = value; }
            get { return btn.HorizontalAlignment; }
        }

        public Brush BtnBackground
        {
            set { btn.Background = value; }
            get { return btn.Background; }
        }

        # endregion

        # region Image

        public double ImgHeight
        {
            set { img.Height = value; }
            get { return img.Height; }
        }

        public ImageSource ImgSource
        {
            set { img.Source = value; }
            get { return img.Source; }
        }

        public Thickness ImgMargin
        {
            set { img.Margin = value; }
            get { return img.Margin; }
        }

        # endregion

        # region StackPanel

        /// <summary>
        /// Reversing the panel's FlowDirection mirrors the order of its children, which is how the
        /// image moves to the other side of the text.
        /// </summary>
        public FlowDirection ImgPosition
        {
            set { stp.FlowDirection = value; }
            get { return stp.FlowDirection; }
        }

        # endregion

        # region TextBlock

        public string TxbText
        {
            set { txb.Text = value; }
            get { return txb.Text; }
        }

        public double TxbFontSize
        {
            set { txb.FontSize = value; }
            get { return txb.FontSize; }
        }

        # endregion

        #endregion


        #region Direct Controls Reference

        // In case when you need a direct object reference
        
        public Button DirectRefToButton
        {
            get { return btn; }
        }

        public Image DirectRefToImage
        {
            get { return img; }
        }

        public StackPanel DirectRefToStackPanel
        {
            get { return stp; }
        }

        public TextBlock DirectRefToTextBlock
        {
            get { return txb; }
        }

        #endregion


        #region Constructors

        public IconButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent has to run first because img and txb are only assigned by it; a null
        /// image source simply shows no picture.
        /// </summary>
        public IconButton(ImageSource imgSrc, string txbText)
        {
            InitializeComponent();

            img.Source = imgSrc;
            txb.Text = txbText;
        }

        #endregion


        #region Events

        /// <summary>
        /// Runs when this control's IsEnabled changes and copies the new value onto the inner
        /// button and text block; the image is left as it is.
        /// </summary>
        private void ImgButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            btn.IsEnabled = this.IsEnabled;
            txb.IsEnabled = this.IsEnabled;
        }

        #endregion

    }
}
