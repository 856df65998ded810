/*
 * Dialog that shows a player's stored details, taken from a UserInfo when the form loads. It
 * renders the name twice: stripped of colour codes in the Name box and coloured in the A.K.A. rich
 * text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ETSnitch
{
    public class UserData : Form
    {
        private UserInfo _oInfo;
        private IContainer components;
        private TextBox _oIP;
        private TextBox _oName;
        private TextBox _oGuid;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox _oSnaps;
        private TextBox _oRate;
        private Button button1;
        private RichTextBox _oAka;
        private Label label6;
        private TextBox _oMAC;
        private Label label7;

        public UserData(UserInfo oInfo)
        {
            _oInfo = oInfo;
            InitializeComponent();
        }

        private void UserData_Load(object sender, EventArgs e)
        {
            _oGuid.Text = _oInfo.Guid;
            _oIP.Text = _oInfo.IP;
            _oSnaps.Text = _oInfo.Snaps;
            _oRate.Text = _oInfo.Rate;
            _oMAC.Text = _oInfo.MAC;

            string sName = _oInfo.Name;
            // A caret with a following character sets the colour for what comes next, and both
            // characters are skipped. Other characters go to both boxes, and appending through
            // SelectedText gives them the current SelectionColor. E.g. "^1Ab^2c" shows "Abc", with
            // "Ab" in code 1's colour and "c" in code 2's. Unknown codes are consumed and give
            // white.
            for (int i = 0; i < sName.Length; i++)
            {
                if (sName[i] == '^' && i + 1 < sName.Length)
                {
                    _oAka.SelectionColor = ETColors.GetColor(sName[i + 1]);
                    i++;
                    continue;
                }
                _oName.Text += sName[i];
                _oAka.SelectedText += sName[i];
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserData));
            this._oIP = new System.Windows.Forms.TextBox();
            this._oName = new System.Windows.Forms.TextBox();
            this._oGuid = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._oSnaps = new System.Windows.Forms.TextBox();
            this._oRate = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this._oAka = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._oMAC = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Guid";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "IP Address";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Snaps";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Rate";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "A.K.A.";
            // 
            // _oIP
            // 
            this._oIP.Location = new System.Drawing.Point(76, 88);
            this._oIP.Name = "_oIP";
            this._oIP.Size = new System.Drawing.Size(335, 20);
            this._oIP.TabIndex = 2;
            // 
            // _oName
            // 
            this._oName.Location = new System.Drawing.Point(76, 6);
            this._oName.Name = "_oName";
            this._oName.Size = new System.Drawing.Size(335, 20);
            this._oName.TabIndex = 0;
            // 
            // _oGuid
            // 
            this._oGuid.Location = new System.Drawing.Point(76, 62);
            this._oGuid.Name = "_oGuid";
            this._oGuid.Size = new System.Drawing.Size(335, 20);
            this._oGuid.TabIndex = 1;
            // 
            // _oSnaps
            // 
            this._oSnaps.Location = new System.Drawing.Point(76, 140);
            this._oSnaps.Name = "_oSnaps";
            this._oSnaps.Size = new System.Drawing.Size(335, 20);
            this._oSnaps.TabIndex = 3;
            // 
            // _oRate
            // 
            this._oRate.Location = new System.Drawing.Point(76, 166);
            this._oRate.Name = "_oRate";
            this._oRate.Size = new System.Drawing.Size(335, 20);
            this._oRate.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(330, 192);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // _oAka
            // 
            this._oAka.BackColor = System.Drawing.Color.Silver;
            this._oAka.Location = new System.Drawing.Point(76, 32);
            this._oAka.Name = "_oAka";
            this._oAka.Size = new System.Drawing.Size(335, 21);
            this._oAka.TabIndex = 7;
            this._oAka.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 117);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "MAC";
            // 
            // _oMAC
            // 
            this._oMAC.Location = new System.Drawing.Point(76, 114);
            this._oMAC.Name = "_oMAC";
            this._oMAC.Size = new System.Drawing.Size(335, 20);
            this._oMAC.TabIndex = 8;
            // 
            // UserData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 221);
            this.Controls.Add(this.label7);
            this.Controls.Add(this._oMAC);
            this.Controls.Add(this._oAka);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.button1);
            this.Controls.Add(this._oRate);
            this.Controls.Add(this._oSnaps);
            this.Controls.Add(this._oGuid);
            this.Controls.Add(this._oName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._oIP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserData";
            this.ShowInTaskbar = false;
            this.Text = "Player Info";
            this.Load += new System.EventHandler(this.UserData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
