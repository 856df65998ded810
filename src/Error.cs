/*
 * The constructor only stores the exception. On Load the form copies the exception text, the log
 * lines Program kept and Program's last find text into read-only boxes. Because all three are read
 * at Load and not before, Program's state must be set before the dialog is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ETSnitch
{
    /// <summary>
    /// Shows an unhandled exception with what Program kept for it: the last lines read from the
    /// log being parsed and the text last typed in the Find/Filter box. The exception can be null.
    /// </summary>
    public class Error : Form
    {
        private Exception _oException;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox _oMessage;
        private TextBox _oLog;
        private TextBox _oFindText;
        private Button button1;

        public Error(Exception oException)
        {
            _oException = oException;
            InitializeComponent();
        }

        private void Error_Load(object sender, EventArgs e)
        {
            // ToString gives the message followed by the stack trace.
            if (_oException != null)
            {
                _oMessage.Text = _oException.ToString();
            }
            // Queue order is kept, so the oldest kept line is at the top, and each entry fills one
            // line of the box.
            _oLog.Lines = Program.Log.ToArray();
            _oFindText.Text = Program.FindText;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._oMessage = new System.Windows.Forms.TextBox();
            this._oLog = new System.Windows.Forms.TextBox();
            this._oFindText = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Error";
            // 
            // _oMessage
            // 
            this._oMessage.Location = new System.Drawing.Point(15, 25);
            this._oMessage.Multiline = true;
            this._oMessage.Name = "_oMessage";
            this._oMessage.ReadOnly = true;
            this._oMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._oMessage.Size = new System.Drawing.Size(460, 150);
            this._oMessage.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 181);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Last log lines";
            // 
            // _oLog
            // 
            this._oLog.Location = new System.Drawing.Point(15, 197);
            this._oLog.Multiline = true;
            this._oLog.Name = "_oLog";
            this._oLog.ReadOnly = true;
            this._oLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._oLog.Size = new System.Drawing.Size(460, 100);
            this._oLog.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 306);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Find text";
            // 
            // _oFindText
            // 
            this._oFindText.Location = new System.Drawing.Point(76, 303);
            this._oFindText.Name = "_oFindText";
            this._oFindText.ReadOnly = true;
            this._oFindText.Size = new System.Drawing.Size(399, 20);
            this._oFindText.TabIndex = 5;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(400, 329);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Error
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 358);
            this.Controls.Add(this.button1);
            this.Controls.Add(this._oFindText);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._oLog);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._oMessage);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Error";
            this.ShowInTaskbar = false;
            this.Text = "Error";
            this.Load += new System.EventHandler(this.Error_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
