namespace NORBEDOR
{
    partial class market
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
            this.panel_login = new System.Windows.Forms.Panel();
            this.groupBox_data = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBoxDiscount = new System.Windows.Forms.GroupBox();
            this.groupBox_default = new System.Windows.Forms.GroupBox();
            this.panel_default = new System.Windows.Forms.Panel();
            this.panel_make_payment_transfer = new System.Windows.Forms.Panel();
            this.label_login = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.button_login = new System.Windows.Forms.Button();
            this.label_cashier = new System.Windows.Forms.Label();
            this.label_time = new System.Windows.Forms.Label();
            this.label_connection = new System.Windows.Forms.Label();
            this.textBox_sale_return = new System.Windows.Forms.TextBox();
            this.label_subtotal = new System.Windows.Forms.Label();
            this.label_subtotalNumber = new System.Windows.Forms.Label();
            this.label_gst = new System.Windows.Forms.Label();
            this.label_gstNumber = new System.Windows.Forms.Label();
            this.label_pst = new System.Windows.Forms.Label();
            this.label_pstNumber = new System.Windows.Forms.Label();
            this.label_env = new System.Windows.Forms.Label();
            this.label_envNumber = new System.Windows.Forms.Label();
            this.label_dep = new System.Windows.Forms.Label();
            this.label_depNumber = new System.Windows.Forms.Label();
            this.label_total = new System.Windows.Forms.Label();
            this.label_totalNumber = new System.Windows.Forms.Label();
            this.label_round = new System.Windows.Forms.Label();
            this.label_roundTotal = new System.Windows.Forms.Label();
            this.label_saved = new System.Windows.Forms.Label();
            this.label_savedNumber = new System.Windows.Forms.Label();
            this.label_redeemLotto = new System.Windows.Forms.Label();
            this.textBox_redeemLotto = new System.Windows.Forms.TextBox();
            this.label_purchaseLotto = new System.Windows.Forms.Label();
            this.textBox_purchaseLotto = new System.Windows.Forms.TextBox();
            this.label_lottoOverlay = new System.Windows.Forms.Label();
            this.textBox_lottoOverlay = new System.Windows.Forms.TextBox();
            this.label_cash = new System.Windows.Forms.Label();
            this.textBox_cash = new System.Windows.Forms.TextBox();
            this.label_creditCard = new System.Windows.Forms.Label();
            this.textBox_creditCard = new System.Windows.Forms.TextBox();
            this.label_change = new System.Windows.Forms.Label();
            this.textBox_change = new System.Windows.Forms.TextBox();
            this.label_staff_id = new System.Windows.Forms.Label();
            this.label_staff_level = new System.Windows.Forms.Label();
            this.label_return_to_company = new System.Windows.Forms.Label();
            this.label_discount = new System.Windows.Forms.Label();
            this.label_wholesale = new System.Windows.Forms.Label();
            this.label_payment_made = new System.Windows.Forms.Label();
            this.label_tax = new System.Windows.Forms.Label();
            this.label_payment_done = new System.Windows.Forms.Label();
            this.button_receipt = new System.Windows.Forms.Button();
            this.button_continue = new System.Windows.Forms.Button();
            this.button_sale = new System.Windows.Forms.Button();
            this.button_return = new System.Windows.Forms.Button();
            this.button_keypad = new System.Windows.Forms.Button();
            this.button_quick_sale = new System.Windows.Forms.Button();
            this.button_quick_payment = new System.Windows.Forms.Button();
            this.button_setting = new System.Windows.Forms.Button();
            this.button_exact = new System.Windows.Forms.Button();
            this.button_credit_card = new System.Windows.Forms.Button();
            this.button_make_payment = new System.Windows.Forms.Button();
            this.button_next_customer = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.dataGridView0 = new System.Data.DataTable();
            this.SuspendLayout();
            // 
            // panel_login
            // 
            this.panel_login.Name = "panel_login";
            this.panel_login.BackColor = System.Drawing.Color.SteelBlue;
            this.panel_login.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // groupBox_data
            // 
            this.groupBox_data.Name = "groupBox_data";
            this.groupBox_data.Location = new System.Drawing.Point(10, 40);
            this.groupBox_data.Size = new System.Drawing.Size(640, 340);
            this.groupBox_data.Text = "Customer1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.groupBox_data.Controls.Add(this.dataGridView1);
            // 
            // groupBoxDiscount
            // 
            this.groupBoxDiscount.Name = "groupBoxDiscount";
            this.groupBoxDiscount.Location = new System.Drawing.Point(230, 492);
            this.groupBoxDiscount.Size = new System.Drawing.Size(420, 45);
            this.groupBoxDiscount.Text = "Discount";
            this.groupBoxDiscount.Visible = false;
            // 
            // groupBox_default
            // 
            this.groupBox_default.Name = "groupBox_default";
            this.groupBox_default.Location = new System.Drawing.Point(660, 40);
            this.groupBox_default.Size = new System.Drawing.Size(610, 590);
            this.groupBox_default.Text = "Keypad";
            // 
            // panel_default
            // 
            this.panel_default.Name = "panel_default";
            this.panel_default.AutoScroll = true;
            this.panel_default.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_default.Controls.Add(this.panel_default);
            // 
            // panel_make_payment_transfer
            // 
            this.panel_make_payment_transfer.Name = "panel_make_payment_transfer";
            this.panel_make_payment_transfer.BackColor = System.Drawing.Color.Khaki;
            this.panel_make_payment_transfer.Location = new System.Drawing.Point(660, 40);
            this.panel_make_payment_transfer.Size = new System.Drawing.Size(610, 200);
            this.panel_make_payment_transfer.Visible = false;
            // 
            // label_login
            // 
            this.label_login.Name = "label_login";
            this.label_login.Location = new System.Drawing.Point(440, 250);
            this.label_login.Size = new System.Drawing.Size(400, 35);
            this.label_login.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.label_login.Text = "Password";
            this.panel_login.Controls.Add(this.label_login);
            // 
            // textBox_password
            // 
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.Location = new System.Drawing.Point(440, 290);
            this.textBox_password.Size = new System.Drawing.Size(400, 35);
            this.textBox_password.Font = new System.Drawing.Font("Arial", 14F);
            this.textBox_password.Text = "";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_password_KeyDown);
            this.panel_login.Controls.Add(this.textBox_password);
            // 
            // button_login
            // 
            this.button_login.Name = "button_login";
            this.button_login.Location = new System.Drawing.Point(440, 340);
            this.button_login.Size = new System.Drawing.Size(400, 60);
            this.button_login.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_login.Text = "Login";
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            this.panel_login.Controls.Add(this.button_login);
            // 
            // label_cashier
            // 
            this.label_cashier.Name = "label_cashier";
            this.label_cashier.Location = new System.Drawing.Point(10, 8);
            this.label_cashier.Size = new System.Drawing.Size(300, 28);
            this.label_cashier.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_cashier.Text = "Cashier: ";
            // 
            // label_time
            // 
            this.label_time.Name = "label_time";
            this.label_time.Location = new System.Drawing.Point(320, 8);
            this.label_time.Size = new System.Drawing.Size(250, 28);
            this.label_time.Font = new System.Drawing.Font("Arial", 12F);
            this.label_time.Text = "";
            // 
            // label_connection
            // 
            this.label_connection.Name = "label_connection";
            this.label_connection.Location = new System.Drawing.Point(580, 8);
            this.label_connection.Size = new System.Drawing.Size(80, 28);
            this.label_connection.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_connection.Text = "";
            // 
            // textBox_sale_return
            // 
            this.textBox_sale_return.Name = "textBox_sale_return";
            this.textBox_sale_return.Location = new System.Drawing.Point(10, 385);
            this.textBox_sale_return.Size = new System.Drawing.Size(640, 35);
            this.textBox_sale_return.Font = new System.Drawing.Font("Arial", 14F);
            this.textBox_sale_return.Text = "";
            this.textBox_sale_return.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_sale_return_KeyDown);
            // 
            // label_subtotal
            // 
            this.label_subtotal.Name = "label_subtotal";
            this.label_subtotal.Location = new System.Drawing.Point(10, 430);
            this.label_subtotal.Size = new System.Drawing.Size(105, 30);
            this.label_subtotal.Font = new System.Drawing.Font("Arial", 12F);
            this.label_subtotal.Text = "Subtotal";
            // 
            // label_subtotalNumber
            // 
            this.label_subtotalNumber.Name = "label_subtotalNumber";
            this.label_subtotalNumber.Location = new System.Drawing.Point(115, 430);
            this.label_subtotalNumber.Size = new System.Drawing.Size(105, 30);
            this.label_subtotalNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_subtotalNumber.Text = "0";
            // 
            // label_gst
            // 
            this.label_gst.Name = "label_gst";
            this.label_gst.Location = new System.Drawing.Point(230, 430);
            this.label_gst.Size = new System.Drawing.Size(105, 30);
            this.label_gst.Font = new System.Drawing.Font("Arial", 12F);
            this.label_gst.Text = "GST";
            // 
            // label_gstNumber
            // 
            this.label_gstNumber.Name = "label_gstNumber";
            this.label_gstNumber.Location = new System.Drawing.Point(335, 430);
            this.label_gstNumber.Size = new System.Drawing.Size(105, 30);
            this.label_gstNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_gstNumber.Text = "0";
            // 
            // label_pst
            // 
            this.label_pst.Name = "label_pst";
            this.label_pst.Location = new System.Drawing.Point(450, 430);
            this.label_pst.Size = new System.Drawing.Size(105, 30);
            this.label_pst.Font = new System.Drawing.Font("Arial", 12F);
            this.label_pst.Text = "PST";
            // 
            // label_pstNumber
            // 
            this.label_pstNumber.Name = "label_pstNumber";
            this.label_pstNumber.Location = new System.Drawing.Point(555, 430);
            this.label_pstNumber.Size = new System.Drawing.Size(105, 30);
            this.label_pstNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_pstNumber.Text = "0";
            // 
            // label_env
            // 
            this.label_env.Name = "label_env";
            this.label_env.Location = new System.Drawing.Point(10, 465);
            this.label_env.Size = new System.Drawing.Size(105, 30);
            this.label_env.Font = new System.Drawing.Font("Arial", 12F);
            this.label_env.Text = "Env";
            // 
            // label_envNumber
            // 
            this.label_envNumber.Name = "label_envNumber";
            this.label_envNumber.Location = new System.Drawing.Point(115, 465);
            this.label_envNumber.Size = new System.Drawing.Size(105, 30);
            this.label_envNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_envNumber.Text = "0";
            // 
            // label_dep
            // 
            this.label_dep.Name = "label_dep";
            this.label_dep.Location = new System.Drawing.Point(230, 465);
            this.label_dep.Size = new System.Drawing.Size(105, 30);
            this.label_dep.Font = new System.Drawing.Font("Arial", 12F);
            this.label_dep.Text = "Dep";
            // 
            // label_depNumber
            // 
            this.label_depNumber.Name = "label_depNumber";
            this.label_depNumber.Location = new System.Drawing.Point(335, 465);
            this.label_depNumber.Size = new System.Drawing.Size(105, 30);
            this.label_depNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_depNumber.Text = "0";
            // 
            // label_total
            // 
            this.label_total.Name = "label_total";
            this.label_total.Location = new System.Drawing.Point(450, 465);
            this.label_total.Size = new System.Drawing.Size(105, 30);
            this.label_total.Font = new System.Drawing.Font("Arial", 12F);
            this.label_total.Text = "Total";
            // 
            // label_totalNumber
            // 
            this.label_totalNumber.Name = "label_totalNumber";
            this.label_totalNumber.Location = new System.Drawing.Point(555, 465);
            this.label_totalNumber.Size = new System.Drawing.Size(105, 30);
            this.label_totalNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_totalNumber.Text = "0";
            // 
            // label_round
            // 
            this.label_round.Name = "label_round";
            this.label_round.Location = new System.Drawing.Point(10, 500);
            this.label_round.Size = new System.Drawing.Size(105, 30);
            this.label_round.Font = new System.Drawing.Font("Arial", 12F);
            this.label_round.Text = "Round Total";
            // 
            // label_roundTotal
            // 
            this.label_roundTotal.Name = "label_roundTotal";
            this.label_roundTotal.Location = new System.Drawing.Point(115, 500);
            this.label_roundTotal.Size = new System.Drawing.Size(105, 30);
            this.label_roundTotal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_roundTotal.Text = "0";
            // 
            // label_saved
            // 
            this.label_saved.Name = "label_saved";
            this.label_saved.Location = new System.Drawing.Point(10, 15);
            this.label_saved.Size = new System.Drawing.Size(100, 25);
            this.label_saved.Font = new System.Drawing.Font("Arial", 12F);
            this.label_saved.Text = "Saved";
            this.groupBoxDiscount.Controls.Add(this.label_saved);
            // 
            // label_savedNumber
            // 
            this.label_savedNumber.Name = "label_savedNumber";
            this.label_savedNumber.Location = new System.Drawing.Point(110, 15);
            this.label_savedNumber.Size = new System.Drawing.Size(100, 25);
            this.label_savedNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label_savedNumber.Text = "0.00";
            this.groupBoxDiscount.Controls.Add(this.label_savedNumber);
            // 
            // label_redeemLotto
            // 
            this.label_redeemLotto.Name = "label_redeemLotto";
            this.label_redeemLotto.Location = new System.Drawing.Point(10, 545);
            this.label_redeemLotto.Size = new System.Drawing.Size(200, 25);
            this.label_redeemLotto.Font = new System.Drawing.Font("Arial", 12F);
            this.label_redeemLotto.Text = "Redeem Lotto";
            // 
            // textBox_redeemLotto
            // 
            this.textBox_redeemLotto.Name = "textBox_redeemLotto";
            this.textBox_redeemLotto.Location = new System.Drawing.Point(10, 570);
            this.textBox_redeemLotto.Size = new System.Drawing.Size(200, 32);
            this.textBox_redeemLotto.Font = new System.Drawing.Font("Arial", 14F);
            this.textBox_redeemLotto.Text = "0.00";
            this.textBox_redeemLotto.Click += new System.EventHandler(this.textBox_keypad_Click);
            this.textBox_redeemLotto.TextChanged += new System.EventHandler(this.totals_TextChanged);
            // 
            // label_purchaseLotto
            // 
            this.label_purchaseLotto.Name = "label_purchaseLotto";
            this.label_purchaseLotto.Location = new System.Drawing.Point(230, 545);
            this.label_purchaseLotto.Size = new System.Drawing.Size(200, 25);
            this.label_purchaseLotto.Font = new System.Drawing.Font("Arial", 12F);
            this.label_purchaseLotto.Text = "Purchase Lotto";
            // 
            // textBox_purchaseLotto
            // 
            this.textBox_purchaseLotto.Name = "textBox_purchaseLotto";
            this.textBox_purchaseLotto.Location = new System.Drawing.Point(230, 570);
            this.textBox_purchaseLotto.Size = new System.Drawing.Size(200, 32);
            this.textBox_purchaseLotto.Font = new System.Drawing.Font("Arial", 14F);
            this.textBox_purchaseLotto.Text = "0.00";
            this.textBox_purchaseLotto.Click += new System.EventHandler(this.textBox_keypad_Click);
            this.textBox_purchaseLotto.TextChanged += new System.EventHandler(this.totals_TextChanged);
            // 
            // label_lottoOverlay
            // 
            this.label_lottoOverlay.Name = "label_lottoOverlay";
            this.label_lottoOverlay.Location = new System.Drawing.Point(450, 545);
            this.label_lottoOverlay.Size = new System.Drawing.Size(200, 25);
            this.label_lottoOverlay.Font = new System.Drawing.Font("Arial", 12F);
            this.label_lottoOverlay.Text = "Lotto Overlay";
            // 
            // textBox_lottoOverlay
            // 
            this.textBox_lottoOverlay.Name = "textBox_lottoOverlay";
            this.textBox_lottoOverlay.Location = new System.Drawing.Point(450, 570);
            this.textBox_lottoOverlay.Size = new System.Drawing.Size(200, 32);
            this.textBox_lottoOverlay.Font = new System.Drawing.Font("Arial", 14F);
            this.textBox_lottoOverlay.Text = "0.00";
            this.textBox_lottoOverlay.Click += new System.EventHandler(this.textBox_keypad_Click);
            // 
            // label_cash
            // 
            this.label_cash.Name = "label_cash";
            this.label_cash.Location = new System.Drawing.Point(10, 610);
            this.label_cash.Size = new System.Drawing.Size(200, 25);
            this.label_cash.Font = new System.Drawing.Font("Arial", 12F);
            this.label_cash.Text = "Cash";
            // 
            // textBox_cash
            // 
            this.textBox_cash.Name = "textBox_cash";
            this.textBox_cash.Location = new System.Drawing.Point(10, 635);
            this.textBox_cash.Size = new System.Drawing.Size(200, 32);
            this.textBox_cash.Font = new System.Drawing.Font("Arial", 14F);
            this.textBox_cash.Text = "0.00";
            this.textBox_cash.Click += new System.EventHandler(this.textBox_keypad_Click);
            this.textBox_cash.TextChanged += new System.EventHandler(this.textBox_money_TextChanged);
            // 
            // label_creditCard
            // 
            this.label_creditCard.Name = "label_creditCard";
            this.label_creditCard.Location = new System.Drawing.Point(230, 610);
            this.label_creditCard.Size = new System.Drawing.Size(200, 25);
            this.label_creditCard.Font = new System.Drawing.Font("Arial", 12F);
            this.label_creditCard.Text = "Credit Card";
            // 
            // textBox_creditCard
            // 
            this.textBox_creditCard.Name = "textBox_creditCard";
            this.textBox_creditCard.Location = new System.Drawing.Point(230, 635);
            this.textBox_creditCard.Size = new System.Drawing.Size(200, 32);
            this.textBox_creditCard.Font = new System.Drawing.Font("Arial", 14F);
            this.textBox_creditCard.Text = "0.00";
            this.textBox_creditCard.Click += new System.EventHandler(this.textBox_keypad_Click);
            this.textBox_creditCard.TextChanged += new System.EventHandler(this.textBox_money_TextChanged);
            // 
            // label_change
            // 
            this.label_change.Name = "label_change";
            this.label_change.Location = new System.Drawing.Point(450, 610);
            this.label_change.Size = new System.Drawing.Size(200, 25);
            this.label_change.Font = new System.Drawing.Font("Arial", 12F);
            this.label_change.Text = "Change";
            // 
            // textBox_change
            // 
            this.textBox_change.Name = "textBox_change";
            this.textBox_change.Location = new System.Drawing.Point(450, 635);
            this.textBox_change.Size = new System.Drawing.Size(200, 32);
            this.textBox_change.Font = new System.Drawing.Font("Arial", 14F);
            this.textBox_change.Text = "0.00";
            // 
            // label_staff_id
            // 
            this.label_staff_id.Name = "label_staff_id";
            this.label_staff_id.Location = new System.Drawing.Point(10, 740);
            this.label_staff_id.Size = new System.Drawing.Size(35, 20);
            this.label_staff_id.Font = new System.Drawing.Font("Arial", 12F);
            this.label_staff_id.Text = "";
            this.label_staff_id.Visible = false;
            // 
            // label_staff_level
            // 
            this.label_staff_level.Name = "label_staff_level";
            this.label_staff_level.Location = new System.Drawing.Point(50, 740);
            this.label_staff_level.Size = new System.Drawing.Size(35, 20);
            this.label_staff_level.Font = new System.Drawing.Font("Arial", 12F);
            this.label_staff_level.Text = "";
            this.label_staff_level.Visible = false;
            // 
            // label_return_to_company
            // 
            this.label_return_to_company.Name = "label_return_to_company";
            this.label_return_to_company.Location = new System.Drawing.Point(90, 740);
            this.label_return_to_company.Size = new System.Drawing.Size(35, 20);
            this.label_return_to_company.Font = new System.Drawing.Font("Arial", 12F);
            this.label_return_to_company.Text = "0";
            this.label_return_to_company.Visible = false;
            // 
            // label_discount
            // 
            this.label_discount.Name = "label_discount";
            this.label_discount.Location = new System.Drawing.Point(130, 740);
            this.label_discount.Size = new System.Drawing.Size(35, 20);
            this.label_discount.Font = new System.Drawing.Font("Arial", 12F);
            this.label_discount.Text = "0";
            this.label_discount.Visible = false;
            // 
            // label_wholesale
            // 
            this.label_wholesale.Name = "label_wholesale";
            this.label_wholesale.Location = new System.Drawing.Point(170, 740);
            this.label_wholesale.Size = new System.Drawing.Size(35, 20);
            this.label_wholesale.Font = new System.Drawing.Font("Arial", 12F);
            this.label_wholesale.Text = "0";
            this.label_wholesale.Visible = false;
            // 
            // label_payment_made
            // 
            this.label_payment_made.Name = "label_payment_made";
            this.label_payment_made.Location = new System.Drawing.Point(210, 740);
            this.label_payment_made.Size = new System.Drawing.Size(35, 20);
            this.label_payment_made.Font = new System.Drawing.Font("Arial", 12F);
            this.label_payment_made.Text = "0";
            this.label_payment_made.Visible = false;
            // 
            // label_tax
            // 
            this.label_tax.Name = "label_tax";
            this.label_tax.Location = new System.Drawing.Point(250, 740);
            this.label_tax.Size = new System.Drawing.Size(35, 20);
            this.label_tax.Text = "0";
            this.label_tax.Visible = false;
            this.label_tax.TextChanged += new System.EventHandler(this.totals_TextChanged);
            // 
            // label_payment_done
            // 
            this.label_payment_done.Name = "label_payment_done";
            this.label_payment_done.Location = new System.Drawing.Point(20, 20);
            this.label_payment_done.Size = new System.Drawing.Size(570, 40);
            this.label_payment_done.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.label_payment_done.Text = "Payment Made";
            this.panel_make_payment_transfer.Controls.Add(this.label_payment_done);
            // 
            // button_receipt
            // 
            this.button_receipt.Name = "button_receipt";
            this.button_receipt.Location = new System.Drawing.Point(20, 80);
            this.button_receipt.Size = new System.Drawing.Size(270, 90);
            this.button_receipt.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_receipt.Text = "Receipt";
            this.button_receipt.Click += new System.EventHandler(this.button_receipt_Click);
            this.panel_make_payment_transfer.Controls.Add(this.button_receipt);
            // 
            // button_continue
            // 
            this.button_continue.Name = "button_continue";
            this.button_continue.Location = new System.Drawing.Point(310, 80);
            this.button_continue.Size = new System.Drawing.Size(270, 90);
            this.button_continue.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_continue.Text = "Continue";
            this.button_continue.Click += new System.EventHandler(this.button_continue_Click);
            this.panel_make_payment_transfer.Controls.Add(this.button_continue);
            // 
            // button_sale
            // 
            this.button_sale.Name = "button_sale";
            this.button_sale.Location = new System.Drawing.Point(660, 640);
            this.button_sale.Size = new System.Drawing.Size(116, 58);
            this.button_sale.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_sale.Text = "Sale";
            this.button_sale.Click += new System.EventHandler(this.button_sale_Click);
            // 
            // button_return
            // 
            this.button_return.Name = "button_return";
            this.button_return.Location = new System.Drawing.Point(782, 640);
            this.button_return.Size = new System.Drawing.Size(116, 58);
            this.button_return.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_return.Text = "Return";
            this.button_return.Click += new System.EventHandler(this.button_return_Click);
            // 
            // button_keypad
            // 
            this.button_keypad.Name = "button_keypad";
            this.button_keypad.Location = new System.Drawing.Point(904, 640);
            this.button_keypad.Size = new System.Drawing.Size(116, 58);
            this.button_keypad.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_keypad.Text = "Keypad";
            this.button_keypad.Click += new System.EventHandler(this.button_keypad_Click);
            // 
            // button_quick_sale
            // 
            this.button_quick_sale.Name = "button_quick_sale";
            this.button_quick_sale.Location = new System.Drawing.Point(1026, 640);
            this.button_quick_sale.Size = new System.Drawing.Size(116, 58);
            this.button_quick_sale.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_quick_sale.Text = "Quick Sale";
            this.button_quick_sale.Click += new System.EventHandler(this.button_quick_sale_Click);
            // 
            // button_quick_payment
            // 
            this.button_quick_payment.Name = "button_quick_payment";
            this.button_quick_payment.Location = new System.Drawing.Point(1148, 640);
            this.button_quick_payment.Size = new System.Drawing.Size(116, 58);
            this.button_quick_payment.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_quick_payment.Text = "Quick Payment";
            this.button_quick_payment.Click += new System.EventHandler(this.button_quick_payment_Click);
            // 
            // button_setting
            // 
            this.button_setting.Name = "button_setting";
            this.button_setting.Location = new System.Drawing.Point(660, 705);
            this.button_setting.Size = new System.Drawing.Size(116, 58);
            this.button_setting.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_setting.Text = "Setting";
            this.button_setting.Click += new System.EventHandler(this.button_setting_Click);
            // 
            // button_exact
            // 
            this.button_exact.Name = "button_exact";
            this.button_exact.Location = new System.Drawing.Point(782, 705);
            this.button_exact.Size = new System.Drawing.Size(116, 58);
            this.button_exact.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_exact.Text = "Exact";
            this.button_exact.Click += new System.EventHandler(this.button_exact_Click);
            // 
            // button_credit_card
            // 
            this.button_credit_card.Name = "button_credit_card";
            this.button_credit_card.Location = new System.Drawing.Point(904, 705);
            this.button_credit_card.Size = new System.Drawing.Size(116, 58);
            this.button_credit_card.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_credit_card.Text = "Credit Card";
            this.button_credit_card.Click += new System.EventHandler(this.button_credit_card_Click);
            // 
            // button_make_payment
            // 
            this.button_make_payment.Name = "button_make_payment";
            this.button_make_payment.Location = new System.Drawing.Point(1026, 705);
            this.button_make_payment.Size = new System.Drawing.Size(116, 58);
            this.button_make_payment.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_make_payment.Text = "Make Payment";
            this.button_make_payment.Click += new System.EventHandler(this.button_make_payment_Click);
            // 
            // button_next_customer
            // 
            this.button_next_customer.Name = "button_next_customer";
            this.button_next_customer.Location = new System.Drawing.Point(1148, 705);
            this.button_next_customer.Size = new System.Drawing.Size(116, 58);
            this.button_next_customer.Font = new System.Drawing.Font("Georgia", 12F);
            this.button_next_customer.Text = "Next Customer";
            this.button_next_customer.Click += new System.EventHandler(this.button_next_customer_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Location = new System.Drawing.Point(10, 700);
            this.progressBar1.Size = new System.Drawing.Size(640, 25);
            this.progressBar1.Visible = false;
            // 
            // progressBar2
            // 
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Location = new System.Drawing.Point(10, 700);
            this.progressBar2.Size = new System.Drawing.Size(640, 25);
            this.progressBar2.Visible = false;
            // 
            // dataGridView0
            // 
            this.dataGridView0.Columns.Add("product_id", typeof(string));
            this.dataGridView0.Columns.Add("barcode", typeof(string));
            this.dataGridView0.Columns.Add("description", typeof(string));
            this.dataGridView0.Columns.Add("amount", typeof(string));
            this.dataGridView0.Columns.Add("price", typeof(string));
            this.dataGridView0.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.dataGridView0_ColumnChanged);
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
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // market
            // 
            this.ClientSize = new System.Drawing.Size(1280, 780);
            this.Controls.Add(this.panel_login);
            this.Controls.Add(this.groupBox_data);
            this.Controls.Add(this.groupBoxDiscount);
            this.Controls.Add(this.groupBox_default);
            this.Controls.Add(this.panel_make_payment_transfer);
            this.Controls.Add(this.label_cashier);
            this.Controls.Add(this.label_time);
            this.Controls.Add(this.label_connection);
            this.Controls.Add(this.textBox_sale_return);
            this.Controls.Add(this.label_subtotal);
            this.Controls.Add(this.label_subtotalNumber);
            this.Controls.Add(this.label_gst);
            this.Controls.Add(this.label_gstNumber);
            this.Controls.Add(this.label_pst);
            this.Controls.Add(this.label_pstNumber);
            this.Controls.Add(this.label_env);
            this.Controls.Add(this.label_envNumber);
            this.Controls.Add(this.label_dep);
            this.Controls.Add(this.label_depNumber);
            this.Controls.Add(this.label_total);
            this.Controls.Add(this.label_totalNumber);
            this.Controls.Add(this.label_round);
            this.Controls.Add(this.label_roundTotal);
            this.Controls.Add(this.label_redeemLotto);
            this.Controls.Add(this.textBox_redeemLotto);
            this.Controls.Add(this.label_purchaseLotto);
            this.Controls.Add(this.textBox_purchaseLotto);
            this.Controls.Add(this.label_lottoOverlay);
            this.Controls.Add(this.textBox_lottoOverlay);
            this.Controls.Add(this.label_cash);
            this.Controls.Add(this.textBox_cash);
            this.Controls.Add(this.label_creditCard);
            this.Controls.Add(this.textBox_creditCard);
            this.Controls.Add(this.label_change);
            this.Controls.Add(this.textBox_change);
            this.Controls.Add(this.label_staff_id);
            this.Controls.Add(this.label_staff_level);
            this.Controls.Add(this.label_return_to_company);
            this.Controls.Add(this.label_discount);
            this.Controls.Add(this.label_wholesale);
            this.Controls.Add(this.label_payment_made);
            this.Controls.Add(this.label_tax);
            this.Controls.Add(this.button_sale);
            this.Controls.Add(this.button_return);
            this.Controls.Add(this.button_keypad);
            this.Controls.Add(this.button_quick_sale);
            this.Controls.Add(this.button_quick_payment);
            this.Controls.Add(this.button_setting);
            this.Controls.Add(this.button_exact);
            this.Controls.Add(this.button_credit_card);
            this.Controls.Add(this.button_make_payment);
            this.Controls.Add(this.button_next_customer);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.progressBar2);
            this.Name = "market";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NORBEDOR";
            this.Load += new System.EventHandler(this.market_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Panel panel_login;
        internal System.Windows.Forms.GroupBox groupBox_data;
        internal System.Windows.Forms.DataGridView dataGridView1;
        internal System.Windows.Forms.GroupBox groupBoxDiscount;
        internal System.Windows.Forms.GroupBox groupBox_default;
        internal System.Windows.Forms.Panel panel_default;
        internal System.Windows.Forms.Panel panel_make_payment_transfer;
        internal System.Windows.Forms.Label label_login;
        internal System.Windows.Forms.TextBox textBox_password;
        internal System.Windows.Forms.Button button_login;
        internal System.Windows.Forms.Label label_cashier;
        internal System.Windows.Forms.Label label_time;
        internal System.Windows.Forms.Label label_connection;
        internal System.Windows.Forms.TextBox textBox_sale_return;
        internal System.Windows.Forms.Label label_subtotal;
        internal System.Windows.Forms.Label label_subtotalNumber;
        internal System.Windows.Forms.Label label_gst;
        internal System.Windows.Forms.Label label_gstNumber;
        internal System.Windows.Forms.Label label_pst;
        internal System.Windows.Forms.Label label_pstNumber;
        internal System.Windows.Forms.Label label_env;
        internal System.Windows.Forms.Label label_envNumber;
        internal System.Windows.Forms.Label label_dep;
        internal System.Windows.Forms.Label label_depNumber;
        internal System.Windows.Forms.Label label_total;
        internal System.Windows.Forms.Label label_totalNumber;
        internal System.Windows.Forms.Label label_round;
        internal System.Windows.Forms.Label label_roundTotal;
        internal System.Windows.Forms.Label label_saved;
        internal System.Windows.Forms.Label label_savedNumber;
        internal System.Windows.Forms.Label label_redeemLotto;
        internal System.Windows.Forms.TextBox textBox_redeemLotto;
        internal System.Windows.Forms.Label label_purchaseLotto;
        internal System.Windows.Forms.TextBox textBox_purchaseLotto;
        internal System.Windows.Forms.Label label_lottoOverlay;
        internal System.Windows.Forms.TextBox textBox_lottoOverlay;
        internal System.Windows.Forms.Label label_cash;
        internal System.Windows.Forms.TextBox textBox_cash;
        internal System.Windows.Forms.Label label_creditCard;
        internal System.Windows.Forms.TextBox textBox_creditCard;
        internal System.Windows.Forms.Label label_change;
        internal System.Windows.Forms.TextBox textBox_change;
        internal System.Windows.Forms.Label label_staff_id;
        internal System.Windows.Forms.Label label_staff_level;
        internal System.Windows.Forms.Label label_return_to_company;
        internal System.Windows.Forms.Label label_discount;
        internal System.Windows.Forms.Label label_wholesale;
        internal System.Windows.Forms.Label label_payment_made;
        internal System.Windows.Forms.Label label_tax;
        internal System.Windows.Forms.Label label_payment_done;
        internal System.Windows.Forms.Button button_receipt;
        internal System.Windows.Forms.Button button_continue;
        internal System.Windows.Forms.Button button_sale;
        internal System.Windows.Forms.Button button_return;
        internal System.Windows.Forms.Button button_keypad;
        internal System.Windows.Forms.Button button_quick_sale;
        internal System.Windows.Forms.Button button_quick_payment;
        internal System.Windows.Forms.Button button_setting;
        internal System.Windows.Forms.Button button_exact;
        internal System.Windows.Forms.Button button_credit_card;
        internal System.Windows.Forms.Button button_make_payment;
        internal System.Windows.Forms.Button button_next_customer;
        internal System.Windows.Forms.ProgressBar progressBar1;
        internal System.Windows.Forms.ProgressBar progressBar2;
        internal System.Windows.Forms.Timer timer1;
        internal System.ComponentModel.BackgroundWorker backgroundWorker1;
        internal System.ComponentModel.BackgroundWorker backgroundWorker2;
        internal System.Data.DataTable dataGridView0;
    }
}
