/*
 * Logs a user in to a cloud server by posting the typed login and password as a URL-encoded form
 * to the server's /login path. On a 200 answer it writes the server URL, the login and the
 * response body as three lines to a file in the application data folder, hides itself and opens a
 * form of the type given to SetNextFormType. The server choice panel is built only when
 * CloudConsts.CAN_USE_ANY_SERVER is set; otherwise GetServerUrl always gives the default server's
 * URL. SetNextFormType must be called before a login or a first Show, because OpenNextForm creates
 * its form from that type.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using CSharpUtils;
using CSharpCloudUtils;

namespace CSharpCloudUploader {
    /// <summary>
    /// Logs in to the cloud server, saves the login and opens the next form.
    /// </summary>
    public class LoginForm : Form {
        /// <summary>
        /// Null until SetNextFormType is called, and Activator.CreateInstance throws on a null
        /// type.
        /// </summary>
        private Type m_nextFormType;
        private bool m_missLoginFormIfLoggedIn;
        private TextBox m_loginBox;
        private TextBox m_passwordBox;
        private Button m_loginButton;
        private Button m_optionsButton;
        private Label m_errorLabel;
        private Panel m_otherOptionsPanel;
        private ComboBox m_serverTypeList;
        private TextBox m_serverUrlBox;
        /// <summary>
        /// The combo box gets its items in this array's order, so a SelectedIndex is also an index
        /// into this array, and GetServerUrl relies on that to turn the selection back into a
        /// server type.
        /// </summary>
        private Array m_serverTypes = Enum.GetValues(typeof(CloudConsts.CloudServerType));

        public LoginForm() {
            Text = "Log in";
            ClientSize = new Size(360, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;

            m_loginBox = AddTextBox(this, "m_loginBox", "Login:", 15);
            m_passwordBox = AddTextBox(this, "m_passwordBox", "Password:", 45);
            m_passwordBox.UseSystemPasswordChar = true;
            m_loginButton = new Button() { Name = "m_loginButton", Text = "Log in", Location = new Point(100, 75) };
            m_loginButton.Click += OnLoginClick;
            Controls.Add(m_loginButton);
            AcceptButton = m_loginButton;
            m_errorLabel = new Label() { Name = "m_errorLabel", Location = new Point(15, 105), Size = new Size(330, 35), ForeColor = Color.Red };
            Controls.Add(m_errorLabel);

            // Without this switch the panel, combo box, URL box and options button are never
            // created and their fields stay null, which GetServerUrl checks for.
            if (!CloudConsts.CAN_USE_ANY_SERVER) {
                return;
            }
            m_otherOptionsPanel = new Panel() { Name = "m_otherOptionsPanel", Location = new Point(0, 145), Size = new Size(360, 80) };
            m_otherOptionsPanel.Visible = CloudConsts.SHOW_OTHER_OPTIONS_PANEL;
            Controls.Add(m_otherOptionsPanel);
            m_otherOptionsPanel.Controls.Add(new Label() { Text = "Server:", Location = new Point(15, 8), AutoSize = true });
            m_serverTypeList = new ComboBox() { Name = "m_serverTypeList", Location = new Point(100, 5), Width = 245, DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (CloudConsts.CloudServerType type in m_serverTypes) {
                m_serverTypeList.Items.Add(StringEnum.GetStringValue(type));
            }
            // The item whose position matches DEFAULT_SERVER_TYPE in m_serverTypes starts
            // selected.
            m_serverTypeList.SelectedIndex = Array.IndexOf(m_serverTypes, CloudConsts.DEFAULT_SERVER_TYPE);
            m_otherOptionsPanel.Controls.Add(m_serverTypeList);
            m_serverUrlBox = AddTextBox(m_otherOptionsPanel, "m_serverUrlBox", "URL:", 40);

            // When the panel starts hidden, the Options button reveals it and then hides itself,
            // so the panel can't be hidden again and GetServerUrl reads the chosen server from
            // then on.
            if (!CloudConsts.SHOW_OTHER_OPTIONS_PANEL) {
                m_optionsButton = new Button() { Name = "m_optionsButton", Text = "Options", Location = new Point(185, 75) };
                m_optionsButton.Click += delegate { m_otherOptionsPanel.Visible = true; m_optionsButton.Visible = false; };
                Controls.Add(m_optionsButton);
            }
        }

        /// <summary>
        /// The type of the form that opens after a login.
        /// </summary>
        public void SetNextFormType(Type in_nextFormType) {
            m_nextFormType = in_nextFormType;
        }

        /// <summary>
        /// When true and a login is saved, the next form opens in place of this one, which is never shown.
        /// </summary>
        public void MissLoginFormIfLoggedIn(bool in_miss) {
            m_missLoginFormIfLoggedIn = in_miss;
        }

        protected override void SetVisibleCore(bool in_value) {
            // Only the first Show is diverted: CreateHandle makes IsHandleCreated true, so later
            // calls reach the base. Only the login file's existence counts; its lines are not read
            // here.
            if (in_value && m_missLoginFormIfLoggedIn && !IsHandleCreated && File.Exists(GetLoginFilePath())) {
                CreateHandle();
                OpenNextForm();
                return;
            }
            base.SetVisibleCore(in_value);
        }

        /// <summary>
        /// The label sits 3 pixels lower than the box so their text lines up, and the name lets a
        /// caller find the box through Controls.Find.
        /// </summary>
        private static TextBox AddTextBox(Control in_parent, String in_name, String in_label, int in_top) {
            TextBox textBox = new TextBox() { Name = in_name, Location = new Point(100, in_top), Width = 245 };
            in_parent.Controls.Add(new Label() { Text = in_label, Location = new Point(15, in_top + 3), AutoSize = true });
            in_parent.Controls.Add(textBox);
            return textBox;
        }

        // The file in the user's application data folder that holds the server URL, the login and the token.
        private static String GetLoginFilePath() {
            String folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // WriteAllLines doesn't create folders, so the folder is created here if missing,
            // which happens when it points to a fresh, empty location.
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "CSharpCloudUploader.login");
        }

        private String GetServerUrl() {
            if (m_otherOptionsPanel == null || !m_otherOptionsPanel.Visible) {
                return CloudConsts.SERVER_URLS[CloudConsts.DEFAULT_SERVER_TYPE];
            }
            CloudConsts.CloudServerType type = (CloudConsts.CloudServerType)m_serverTypes.GetValue(m_serverTypeList.SelectedIndex);
            return (type == CloudConsts.CloudServerType.ST_CUSTOM) ? m_serverUrlBox.Text : CloudConsts.SERVER_URLS[type];
        }

        private void OnLoginClick(object in_sender, EventArgs in_e) {
            String serverUrl = GetServerUrl();
            try {
                HttpWebRequest request = WebRequest.CreateHttp(serverUrl.TrimEnd('/') + "/login");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // Escaping keeps an & or = inside a field from splitting the form body, so a
                // password "a&b" is sent as "a%26b".
                byte[] fields = Encoding.UTF8.GetBytes("login=" + Uri.EscapeDataString(m_loginBox.Text) + "&password=" + Uri.EscapeDataString(m_passwordBox.Text));
                using (Stream stream = request.GetRequestStream()) {
                    stream.Write(fields, 0, fields.Length);
                }
                HttpWebResponse response;
                // GetResponse throws a WebException for a non-success status. When the server did
                // answer, ex.Response holds that answer, so its status and body can be shown.
                // Connection failures carry no response, so they fall through to the outer catch,
                // which shows only the exception message.
                try {
                    response = (HttpWebResponse)request.GetResponse();
                } catch (WebException ex) when (ex.Response != null) {
                    response = (HttpWebResponse)ex.Response;
                }
                String text;
                using (StreamReader reader = new StreamReader(response.GetResponseStream())) {
                    text = reader.ReadToEnd();
                }
                // Any status other than 200 counts as a failure, including other 2xx codes. A 401
                // with the body "Wrong login or password" shows "401 Unauthorized: Wrong login or
                // password", and nothing is saved.
                if (response.StatusCode != HttpStatusCode.OK) {
                    m_errorLabel.Text = (int)response.StatusCode + " " + response.StatusDescription + ": " + text;
                    return;
                }
                // The saved URL is the untrimmed one that was used, the body is kept as the token,
                // and the password is not stored. If writing fails, the catch shows why and the
                // form stays open.
                File.WriteAllLines(GetLoginFilePath(), new String[] { serverUrl, m_loginBox.Text, text });
            } catch (Exception ex) {
                m_errorLabel.Text = ex.Message;
                return;
            }
            // The form is hidden rather than closed, so it stays alive until the next form's
            // FormClosed handler closes it.
            Hide();
            OpenNextForm();
        }

        // Closing the next form closes this one, which ends the program.
        private void OpenNextForm() {
            // The type needs a public parameterless constructor.
            Form nextForm = (Form)Activator.CreateInstance(m_nextFormType);
            nextForm.FormClosed += delegate { Close(); };
            nextForm.Show();
        }
    }
}
