using System;
using System.Drawing;
using System.Windows.Forms;

namespace gizmorip4
{
    /// <summary>
    /// Asks for the registration name and code. A code that RegistrationCode accepts is saved;
    /// anything else is refused and nothing is saved.
    /// </summary>
    public class RegistrationForm : Form
    {
        /// <summary>Seconds the form stays open during an export before it closes itself.</summary>
        private const int countdownSeconds = 30;
        private RegistrationCode regcode = new RegistrationCode();
        private int secondsLeft = countdownSeconds;
        private bool _showCountdown = false;
        private Label lblInfo;
        private Label lblName;
        private TextBox txtName;
        private Label lblCode;
        private TextBox txtCode;
        private Label lblMessage;
        private Label lblCountdown;
        private Button btnRegister;
        private Button btnCancel;
        private Timer countdownTimer = new Timer();

        public RegistrationForm()
        {
            InitializeComponent();
            countdownTimer.Interval = 1000;
            countdownTimer.Tick += new EventHandler(countdownTimer_Tick);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblCode = new Label();
            this.txtCode = new TextBox();
            this.lblMessage = new Label();
            this.lblCountdown = new Label();
            this.btnRegister = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Size = new Size(360, 30);
            this.lblInfo.Text = "Unregistered copies recover nine tracks at a time. Enter your name and registration code to remove the limit.";
            this.lblName.Location = new Point(12, 48);
            this.lblName.Size = new Size(60, 20);
            this.lblName.Text = "Name:";
            this.txtName.Location = new Point(80, 45);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(292, 20);
            this.lblCode.Location = new Point(12, 76);
            this.lblCode.Size = new Size(60, 20);
            this.lblCode.Text = "Code:";
            this.txtCode.Location = new Point(80, 73);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(292, 20);
            this.lblMessage.ForeColor = Color.DarkRed;
            this.lblMessage.Location = new Point(12, 100);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(360, 28);
            this.lblCountdown.Location = new Point(12, 131);
            this.lblCountdown.Name = "lblCountdown";
            this.lblCountdown.Size = new Size(200, 20);
            this.lblCountdown.Visible = false;
            this.btnRegister.Location = new Point(216, 126);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(75, 23);
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Not now";
            this.AcceptButton = this.btnRegister;
            this.CancelButton = this.btnCancel;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(384, 161);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblCountdown);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Register";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// True during an export: a countdown runs and the form closes itself at zero, so an
        /// unattended export stops.
        /// </summary>
        public bool ShowCountdown
        {
            get { return _showCountdown; }
            set
            {
                _showCountdown = value;
                lblCountdown.Visible = value;
                secondsLeft = countdownSeconds;
                updateCountdown();
                if (value)
                {
                    countdownTimer.Start();
                }
                else
                {
                    countdownTimer.Stop();
                }
            }
        }

        private void updateCountdown()
        {
            lblCountdown.Text = "Closing in " + secondsLeft + " seconds";
        }

        private void countdownTimer_Tick(object sender, EventArgs e)
        {
            secondsLeft--;
            updateCountdown();
            if (secondsLeft <= 0)
            {
                countdownTimer.Stop();
                this.Close();
            }
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (regcode.isValidCode(txtCode.Text, txtName.Text))
            {
                countdownTimer.Stop();
                regcode.saveRegistrationInfo(txtCode.Text, txtName.Text);
                MessageBox.Show("Thank you for registering.");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                lblMessage.Text = "The name and registration code don't match. Please check them and try again.";
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            countdownTimer.Stop();
            base.OnFormClosed(e);
        }
    }
}
