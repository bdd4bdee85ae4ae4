using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace NORBEDOR
{
    /// <summary>
    /// The activation screen: the code goes to the server, this device is registered, the local
    /// database is made and the company's data downloaded, then the till or the restaurant opens.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            showTime();
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            showTime();
        }

        private void showTime()
        {
            label_time.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", new CultureInfo("en-US"));
        }

        private void button_active_Click(object sender, EventArgs e)
        {
            startActive(textBox_active_code.Text);
        }

        protected void startActive(string active_code)
        {
            button_active.Enabled = false;
            progressBar1.Value = 0;
            backgroundWorker1.RunWorkerAsync(active_code);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = activate((string)e.Argument, label_time, backgroundWorker1);
        }

        /// <summary>
        /// Activation and download for one code, reporting each step's percentage to the worker.
        /// The till's Sync runs it again for the stored code when the staff flag is set.
        /// </summary>
        public static bool activate(string active_code, Label label_time, BackgroundWorker worker)
        {
            internet internet = new internet();
            worker.ReportProgress(internet.createLocalFileTable(active_code));
            if (!internet.checkActiveCode(active_code, label_time, new macAddress().GetMACAddress()))
            {
                return false;
            }
            worker.ReportProgress(internet.insertStaffAccount());
            worker.ReportProgress(internet.insertSetting());
            worker.ReportProgress(internet.insertSettingDiscount());
            worker.ReportProgress(internet.insertSettingPrinter());
            worker.ReportProgress(internet.insertProduct());
            worker.ReportProgress(internet.insertTax());
            worker.ReportProgress(internet.insertLocation());
            worker.ReportProgress(internet.insertMenu());
            worker.ReportProgress(internet.insertResProduct());
            return true;
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            button_active.Enabled = true;
            if ((bool)e.Result)
            {
                new internet().checkFileJump(this);
                // The till or restaurant now shows over this hidden form: closing it ends the program.
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible)
                    {
                        form.FormClosed += (s, a) => Application.Exit();
                    }
                }
            }
            else
            {
                MessageBox.Show("The Activation Code Is Not Valid");
            }
        }
    }
}
