/*
 * Shows a small panel where the user types a license key into a borderless multiline text box and
 * dismisses it with an image button. Clicking the button raises Closed with the typed text, or
 * null when the box is empty, then clears the box. Each visibility change makes the text box the
 * active control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI
{
    public class LicenseKey : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TextBox mLicenseKey;
        private UI.ImageControl mLicenseKeyClose;
        private System.ComponentModel.Container components = null;
        public delegate void CloseEventHandler(string LicenseKey);
        public event CloseEventHandler Closed;

        public LicenseKey() {
            InitializeComponent();
            // Runs after InitializeComponent because the close button exists only once that method
            // has created it.
            this.mLicenseKeyClose.Tip.SetToolTip(this.mLicenseKeyClose, "Close");
        }
        public string Value{
            get{ 
                return  mLicenseKey.Text;
            }
            set{ 
                    mLicenseKey.Text=value;
            }
        }

        public bool IsLicensedKeyTextFocused{
            get{ 
                return  mLicenseKey.Focused ;
            }
        }

        private void LicenseKey_VisibleChanged(object sender, System.EventArgs e)
        {
            // This handler runs on both showing and hiding, so the text box is made active each
            // time.
            ActiveControl = mLicenseKey;
        }

        private void mLicenseKeyClose_Clicked()
        {
            //fire close event
            Closed((mLicenseKey.Text != "" ? mLicenseKey.Text : null));
            // The box is cleared only after Closed returns, so a handler that reads Value still
            // sees the entered key.
            mLicenseKey.Text = "";
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LicenseKey));
            this.mLicenseKey = new System.Windows.Forms.TextBox();
            this.mLicenseKeyClose = new UI.ImageControl();
            this.SuspendLayout();
            // 
            // mLicenseKey
            // 
            this.mLicenseKey.BackColor = System.Drawing.Color.White;
            this.mLicenseKey.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mLicenseKey.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(123)), ((System.Byte)(177)));
            this.mLicenseKey.Location = new System.Drawing.Point(6, 19);
            this.mLicenseKey.Multiline = true;
            this.mLicenseKey.Name = "mLicenseKey";
            this.mLicenseKey.Size = new System.Drawing.Size(142, 30);
            this.mLicenseKey.TabIndex = 1;
            this.mLicenseKey.Text = "";
            // 
            // mLicenseKeyClose
            // 
            this.mLicenseKeyClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mLicenseKeyClose.BackgroundImage" +
                        "")));
            this.mLicenseKeyClose.DefaultImage = ((System.Drawing.Image)(resources.GetObject("mLicenseKeyClose.DefaultImage")));
            this.mLicenseKeyClose.Location = new System.Drawing.Point(96, 53);
            this.mLicenseKeyClose.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("mLicenseKeyClose.MouseDownImage")));
            this.mLicenseKeyClose.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("mLicenseKeyClose.MouseOverImage")));
            this.mLicenseKeyClose.Name = "mLicenseKeyClose";
            this.mLicenseKeyClose.Size = new System.Drawing.Size(57, 15);
            this.mLicenseKeyClose.TabIndex = 2;
            this.mLicenseKeyClose.Clicked += new UI.ImageControl.ClickEventHandler(this.mLicenseKeyClose_Clicked);
            // 
            // LicenseKey
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mLicenseKeyClose);
            this.Controls.Add(this.mLicenseKey);
            this.Name = "LicenseKey";
            this.Size = new System.Drawing.Size(159, 70);
            this.VisibleChanged += new System.EventHandler(this.LicenseKey_VisibleChanged);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
