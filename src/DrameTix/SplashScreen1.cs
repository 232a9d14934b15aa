/*
 * A DevExpress splash form that shows a startup status line above a marquee bar and reacts to
 * commands sent through the splash screen manager. ProcessCommand passes UpdateStatus text to
 * SetProgress, which writes it into the gray label. CloseSplashScreen closes the form through
 * SplashScreenManager. The constructor builds the layout in InitializeComponent before touching
 * the label.
 */
using System;
using System.Drawing;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
namespace DrameTix
{
    /// <summary>
    /// 应用程序启动时的闪屏窗口，显示启动进度信息
    /// </summary>
    public class SplashScreen1 : SplashScreen
    {
        /// <summary>
        /// 闪屏命令枚举：UpdateStatus-更新状态文本，CloseSplashScreen-关闭闪屏
        /// </summary>
        public enum SplashScreenCommand
        {
            UpdateStatus,
            CloseSplashScreen
        }

        public SplashScreen1()
        {
            InitializeComponent();
            this.LabelControl1.ForeColor = System.Drawing.Color.Gray;
        }

        public override void ProcessCommand(Enum cmd, object? arg)
        {
            base.ProcessCommand(cmd, arg);
            // The cast assumes every command is a SplashScreenCommand; a value of another enum
            // type makes the unboxing cast throw.
            if ((SplashScreenCommand)cmd == SplashScreenCommand.UpdateStatus)
            {
                // A null argument leaves the current text unchanged, while any other value is
                // turned into text, so the integer 42 shows as "42".
                if (arg != null)
                {
                    string newStatus = Convert.ToString(arg);
                    this.SetProgress(newStatus);
                }
            }
            else if ((SplashScreenCommand)cmd == SplashScreenCommand.CloseSplashScreen)
            {
                SplashScreenManager.CloseForm();
            }
        }

        /// <summary>
        /// 设置当前进度提示文本
        /// </summary>
        public void SetProgress(string txt)
        {
            // This skips the update if the label has not been created yet.
            if (this.LabelControl1 != null)
            {
                this.LabelControl1.Text = txt;
            }
        }

        private void LabelControl1_Click(object sender, EventArgs e)
        {
        }

        private void SplashScreen1_Load(object sender, EventArgs e)
        {
        }

        private void panelControl1_Paint(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so the null check avoids a null
                // dereference here.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        private MarqueeProgressBarControl MarqueeProgressBarControl1;
        private LabelControl LabelControl1;

        private void InitializeComponent()
        {
                System.ComponentModel.ComponentResourceManager resources = new QlmControls.PlaceholderComponentResourceManager(typeof(SplashScreen1));
        		this.SuspendLayout();
        		// 
        		// MarqueeProgressBarControl1
        		// 
        		this.MarqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
        		((System.ComponentModel.ISupportInitialize)(this.MarqueeProgressBarControl1.Properties)).BeginInit();
        		this.MarqueeProgressBarControl1.EditValue = 0;
        		this.MarqueeProgressBarControl1.Size = new System.Drawing.Size(386, 17);
        		this.MarqueeProgressBarControl1.Location = new System.Drawing.Point(201, 214);
        		this.MarqueeProgressBarControl1.Name = "MarqueeProgressBarControl1";
        		this.MarqueeProgressBarControl1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        		this.MarqueeProgressBarControl1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
        		this.MarqueeProgressBarControl1.TabIndex = 5;
        		// 
        		// LabelControl1
        		// 
        		this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
        		this.LabelControl1.Appearance.ForeColor = System.Drawing.Color.Gray;
        		this.LabelControl1.Appearance.Options.UseForeColor = true;
        		this.LabelControl1.Size = new System.Drawing.Size(50, 13);
        		this.LabelControl1.Location = new System.Drawing.Point(201, 190);
        		this.LabelControl1.Name = "LabelControl1";
        		this.LabelControl1.TabIndex = 7;
        		this.LabelControl1.Text = "Starting...";
        		// 
        		// SplashScreen1
        		// 
        		this.AllowControlsInImageMode = true;
        		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
        		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        		this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
        		this.Name = "SplashScreen1";
        		this.Text = "SplashScreen1";
        		this.ClientSize = new System.Drawing.Size(620, 300);
        		this.SplashImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        		this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        		this.Controls.Add(this.LabelControl1);
        		this.Controls.Add(this.MarqueeProgressBarControl1);
        		this.ShowMode = DevExpress.XtraSplashScreen.ShowMode.Image;
        		((System.ComponentModel.ISupportInitialize)(this.MarqueeProgressBarControl1.Properties)).EndInit();
        		this.ResumeLayout(false);
        		this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
