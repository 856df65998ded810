/*
 * Fills a fixed-size, non-resizable dialog when it loads. One label gets the assembly's simple
 * name and the other gets "Version " plus the assembly version, so both follow the built assembly
 * rather than designer text. The Close button only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ETSnitch
{
    /// <summary>
    /// Shows the program's name and version, both read from its assembly.
    /// </summary>
    public class About : Form
    {
        private IContainer components;
        private Label _oName;
        private Label _oVersion;
        private Button button1;

        public About()
        {
            InitializeComponent();
        }

        private void About_Load(object sender, EventArgs e)
        {
            AssemblyName oAssembly = typeof(About).Assembly.GetName();
            _oName.Text = oAssembly.Name;
            _oVersion.Text = "Version " + oAssembly.Version;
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
            this._oName = new System.Windows.Forms.Label();
            this._oVersion = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _oName
            // 
            this._oName.AutoSize = true;
            this._oName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this._oName.Location = new System.Drawing.Point(12, 9);
            this._oName.Name = "_oName";
            this._oName.Size = new System.Drawing.Size(80, 19);
            this._oName.TabIndex = 0;
            // 
            // _oVersion
            // 
            this._oVersion.AutoSize = true;
            this._oVersion.Location = new System.Drawing.Point(12, 38);
            this._oVersion.Name = "_oVersion";
            this._oVersion.Size = new System.Drawing.Size(80, 13);
            this._oVersion.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(177, 64);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 93);
            this.Controls.Add(this.button1);
            this.Controls.Add(this._oVersion);
            this.Controls.Add(this._oName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.Text = "About";
            this.Load += new System.EventHandler(this.About_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
