namespace NORBEDOR
{
    partial class Form1
    {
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
            this.label_title = new System.Windows.Forms.Label();
            this.textBox_active_code = new System.Windows.Forms.TextBox();
            this.button_active = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label_time = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.label_title.Location = new System.Drawing.Point(40, 60);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(420, 35);
            this.label_title.Text = "Activation Code";
            // 
            // textBox_active_code
            // 
            this.textBox_active_code.Font = new System.Drawing.Font("Arial", 16F);
            this.textBox_active_code.Location = new System.Drawing.Point(40, 100);
            this.textBox_active_code.Name = "textBox_active_code";
            this.textBox_active_code.Size = new System.Drawing.Size(420, 32);
            // 
            // button_active
            // 
            this.button_active.Font = new System.Drawing.Font("Georgia", 14F);
            this.button_active.Location = new System.Drawing.Point(40, 150);
            this.button_active.Name = "button_active";
            this.button_active.Size = new System.Drawing.Size(420, 50);
            this.button_active.Text = "Active";
            this.button_active.Click += new System.EventHandler(this.button_active_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(40, 220);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(420, 25);
            // 
            // label_time
            // 
            this.label_time.Font = new System.Drawing.Font("Arial", 11F);
            this.label_time.Location = new System.Drawing.Point(40, 15);
            this.label_time.Name = "label_time";
            this.label_time.Size = new System.Drawing.Size(420, 25);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(500, 280);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.textBox_active_code);
            this.Controls.Add(this.button_active);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label_time);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NORBEDOR Activation";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label label_title;
        protected internal System.Windows.Forms.TextBox textBox_active_code;
        internal System.Windows.Forms.Button button_active;
        internal System.Windows.Forms.ProgressBar progressBar1;
        internal System.Windows.Forms.Label label_time;
        internal System.Windows.Forms.Timer timer1;
        internal System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
