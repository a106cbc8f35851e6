using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CSharpBatchUploader;
using CSharpCloudUploader;
using CSharpCloudUtils;
using Xunit;

// The tests share CloudConsts and the application data folder, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BatchUploaderTests : IDisposable
{
    /// <summary>
    /// Static, so the server starts once for the class and runs until the process ends.
    /// </summary>
    private static readonly String m_serverUrl = StartCloudServer();
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder name. The folder
    /// is not created here; GetLoginFilePath creates it on first use.
    /// </summary>
    private readonly String m_appData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public BatchUploaderTests()
    {
        // Mono takes the application data folder from XDG_CONFIG_HOME.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_appData);
        CloudConsts.CAN_USE_ANY_SERVER = true;
        CloudConsts.SHOW_OTHER_OPTIONS_PANEL = true;
    }

    public void Dispose()
    {
        // ToArray takes a copy because disposing a form removes it from OpenForms while the loop
        // walks it.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
        {
            form.Dispose();
        }
        CloudConsts.CAN_USE_ANY_SERVER = false;
        CloudConsts.SHOW_OTHER_OPTIONS_PANEL = false;
        if (Directory.Exists(m_appData))
        {
            Directory.Delete(m_appData, true);
        }
    }

    private static String StartCloudServer()
    {
        // Port 0 lets the system choose a free port, which is read and then released so the server
        // can bind it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        String url = "http://127.0.0.1:" + port + "/";
        // The server's loop never returns, so the thread is a background one that won't keep the
        // test process alive.
        new Thread(() => Program.Main(new String[] { url, "alice:secret" })) { IsBackground = true }.Start();
        // The loop waits up to 50 tries 100 ms apart, about 5 seconds, for the port to accept a
        // connection. If it never does, the URL is still returned and the tests fail on their
        // requests.
        for (int i = 0; i < 50; i++)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                break;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
        return url;
    }

    private static T Find<T>(Form in_form, String in_name) where T : Control
    {
        // The search includes nested controls, so boxes inside the panel are found.
        // SingleOrDefault gives null when the control was never built.
        return (T)in_form.Controls.Find(in_name, true).SingleOrDefault();
    }

    private static LoginForm LogIn(String in_serverUrl, String in_password)
    {
        LoginForm form = new LoginForm();
        form.SetNextFormType(typeof(MainForm));
        form.Show();
        // Choosing "Custom" and filling the URL box only take effect because the constructor's
        // switches show the panel.
        Find<ComboBox>(form, "m_serverTypeList").SelectedItem = "Custom";
        Find<TextBox>(form, "m_serverUrlBox").Text = in_serverUrl;
        Find<TextBox>(form, "m_loginBox").Text = "alice";
        Find<TextBox>(form, "m_passwordBox").Text = in_password;
        // PerformClick runs the whole login request before returning, and DoEvents then lets
        // queued window messages run before the asserts.
        Find<Button>(form, "m_loginButton").PerformClick();
        Application.DoEvents();
        return form;
    }

    /// <summary>
    /// Holding the named mutex stands for a running instance. The entry point must still set both
    /// switches from the arguments and return without opening any form.
    /// </summary>
    [Fact]
    public void MainReadsBothSwitchesAndReturnsWithoutAWindowWhileTheMutexIsHeld()
    {
        CloudConsts.CAN_USE_ANY_SERVER = false;
        CloudConsts.SHOW_OTHER_OPTIONS_PANEL = false;
        using (Mutex mutex = new Mutex(true, "CSharpCloudBatchUploaderUniqueMutex"))
        {
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new String[] { "--anyserver", "--showOptions" } });
        }
        Assert.True(CloudConsts.CAN_USE_ANY_SERVER);
        Assert.True(CloudConsts.SHOW_OTHER_OPTIONS_PANEL);
        Assert.Empty(Application.OpenForms);
    }

    /// <summary>
    /// The saved first line equals the URL with its trailing slash, because the untrimmed URL is
    /// written. Closing MainForm must dispose the hidden login form. A second LoginForm with the
    /// skip flag and the saved file must never show, while a new MainForm does.
    /// </summary>
    [Fact]
    public void RightPasswordOpensMainFormAndSavesTheLoginWhichTheNextStartUses()
    {
        LoginForm form = LogIn(m_serverUrl, "secret");

        Assert.False(form.Visible);
        MainForm mainForm = Application.OpenForms.OfType<MainForm>().Single();
        Assert.True(mainForm.Visible);
        String[] saved = File.ReadAllLines(Path.Combine(m_appData, "CSharpCloudUploader.login"));
        Assert.Equal(m_serverUrl, saved[0]);
        Assert.Equal("alice", saved[1]);
        Assert.NotEmpty(saved[2]);
        mainForm.Close();
        Application.DoEvents();
        Assert.True(form.IsDisposed);

        LoginForm nextStart = new LoginForm();
        nextStart.SetNextFormType(typeof(MainForm));
        nextStart.MissLoginFormIfLoggedIn(true);
        nextStart.Show();
        Application.DoEvents();
        Assert.False(nextStart.Visible);
        Assert.True(Application.OpenForms.OfType<MainForm>().Single().Visible);
    }

    /// <summary>
    /// With the server up, a wrong password gives the server's 401 text. Port 1 has no listener, so
    /// the connection error's message is expected to contain "refused". In both cases the form
    /// stays visible and no login file is written.
    /// </summary>
    [Theory]
    [InlineData(true, "401 Unauthorized: Wrong login or password")]
    [InlineData(false, "refused")]
    public void RefusedOrUnansweredLoginShowsWhyAndOpensNothing(bool in_serverUp, String in_expected)
    {
        LoginForm form = LogIn(in_serverUp ? m_serverUrl : "http://127.0.0.1:1/", in_serverUp ? "wrong" : "secret");

        Assert.True(form.Visible);
        Assert.Contains(in_expected, Find<Label>(form, "m_errorLabel").Text);
        Assert.Empty(Application.OpenForms.OfType<MainForm>());
        Assert.False(File.Exists(Path.Combine(m_appData, "CSharpCloudUploader.login")));
    }

    /// <summary>
    /// With any-server off, neither the panel nor the button exists. With both switches on, the
    /// panel shows without a button. With the show switch off, the button exists and the panel
    /// stays hidden until it is clicked.
    /// </summary>
    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    [InlineData(true, true)]
    public void OtherOptionsPanelIsThereAndShownAsTheSwitchesSay(bool in_anyServer, bool in_showOptions)
    {
        CloudConsts.CAN_USE_ANY_SERVER = in_anyServer;
        CloudConsts.SHOW_OTHER_OPTIONS_PANEL = in_showOptions;
        LoginForm form = new LoginForm();
        form.Show();

        Panel panel = Find<Panel>(form, "m_otherOptionsPanel");
        Button optionsButton = Find<Button>(form, "m_optionsButton");
        Assert.Equal(in_anyServer, panel != null);
        Assert.Equal(in_anyServer && !in_showOptions, optionsButton != null);
        if (optionsButton != null)
        {
            Assert.False(panel.Visible);
            optionsButton.PerformClick();
        }
        Assert.True(panel == null || panel.Visible);
    }
}
