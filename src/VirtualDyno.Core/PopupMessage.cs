/*
 * Shows a borderless, topmost window sized to its message and closes it when a timer fires. The
 * constructor sizes the client area to the label's preferred size plus 10 pixels on each side. The
 * timer starts only in OnShown, so the countdown runs from when the window appears, and Tick stops
 * the timer before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualDyno.Core
{
    /// <summary>
    /// A small borderless window that shows a message and closes itself after a number of
    /// seconds. Callers set Location and call Show().
    /// </summary>
    public class PopupMessage : Form
    {
        public PopupMessage(string message, int seconds)
        {
            InitializeComponent();

            this.lblMessage.Text = message;
            this.ClientSize = new Size(this.lblMessage.PreferredWidth + 20, this.lblMessage.PreferredHeight + 20);
            // The timer takes milliseconds, and Timer.Interval rejects values below 1, so seconds
            // must be at least 1.
            this.tmrClose.Interval = seconds * 1000;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.tmrClose.Start();
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            this.tmrClose.Stop();
            this.Close();
        }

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
            this.components = new System.ComponentModel.Container();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(10, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 0;
            // 
            // tmrClose
            // 
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            // 
            // PopupMessage
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopupMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Timer tmrClose;
    }
}
