/*
 * Runs the title screen's login flow. On start it posts the app version to a backend and, from the
 * reply, shows a maintenance canvas, shows a wrong-version canvas, or hides maintenance and fills
 * the login fields from stored credentials. Update copies the email and password input fields into
 * private strings every frame, and those cached values are what LoginButton checks and posts. A
 * successful login stores or clears the credentials and then loads the LoggingIn scene. Canvases
 * are looked up by name each time they are needed, so the scene must contain objects with those
 * exact names.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Login : MonoBehaviour
{
    /// <summary>
    /// email and password are read every frame by Update, while Load writes into emailtext and
    /// passwordtext.
    /// </summary>
    public GameObject email;
    public GameObject emailforgot;
    public GameObject password;
    public GameObject emailtext;
    public GameObject passwordtext;
    public Toggle remember;

    private string Email;
    private string Password;
    private string form;
    private string message;
    private string EmailForgot;
    /// <summary>
    /// Holds the version reply split on ';', and only the first segment is ever parsed.
    /// </summary>
    private string[] playerDetails;


    // Start is called before the first frame update
    void Start()
    {
        CheckVersion();
    }

    void CheckVersion()
    {
        WWWForm form = new WWWForm();
        form.AddField("version", Application.version);
        string url = "https://game-backend.example/unitymmcheckversion.php";

        WWW w = new WWW(url, form);
        StartCoroutine(versionchecked(w));
    }

    /// <summary>
    /// Waits for the version request, and any network error sends the player back to the
    /// Titlescreen scene. Maintenance is checked before version, so a maintenance flag of 1 wins
    /// even when the version is also wrong.
    /// </summary>
    IEnumerator versionchecked(WWW w)
    {
        yield return w;
        if ((w.error == null))
        {
            playerDetails = w.text.Split(';');
            // double.Parse throws if the value after "maintenance:" is not numeric, which ends
            // this coroutine before any canvas changes.
            double maintenancecheck = double.Parse(GetDataValue(playerDetails[0], "maintenance:"));
            string eta = GetDataValue(playerDetails[0], "eta:");
            string message = GetDataValue(playerDetails[0], "message:");
            string version = GetDataValue(playerDetails[0], "version:");

            if (maintenancecheck == 1)
            {
                GameObject canvasmaintenance = GameObject.Find("Canvas_Maintenance");
                Text[] canvasmmaintentext = canvasmaintenance.GetComponentsInChildren<Text>();
                // Relies on hierarchy order, so the maintenance canvas needs at least three Text
                // children. The first one is left unchanged.
                canvasmmaintentext[1].text = eta;
                canvasmmaintentext[2].text = message;
                Canvas cm = canvasmaintenance.GetComponent<Canvas>();
                cm.enabled = true;
            }
            else if (version == "wrong")
            {
                GameObject canvaswrongversion = GameObject.Find("Canvas_Wrong_Version");
                Text canvaswrongversiontext = canvaswrongversion.GetComponentInChildren<Text>();
                canvaswrongversiontext.text = "A new version is available, an update is required to continue playing.";
                Canvas cv = canvaswrongversion.GetComponent<Canvas>();
                cv.enabled = true;
            }
            else
            {
                // Only this branch calls Load, so saved credentials appear only after a version
                // check that reports neither maintenance nor a wrong version.
                GameObject canvasmaintenance = GameObject.Find("Canvas_Maintenance");
                Canvas cm = canvasmaintenance.GetComponent<Canvas>();
                cm.enabled = false;
                Load();
            }

        }
        else
        {
            SceneManager.LoadScene("Titlescreen");
        }
    }
        public void UpdateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.Monsta");
    }



        /// <summary>
        /// Each empty field appends its own line to message, so two empty fields show two lines on
        /// one response canvas. The request is sent only when both fields are non-empty.
        /// </summary>
        public void LoginButton()
    {                                  
        message = string.Empty;
        Boolean step1 = false;
        Boolean step2 = false;

        
        if (Email != string.Empty)
            step1 = true;
        else
        {
            message = message + "Email Field Empty \n";
            GameObject canvaslogin = GameObject.Find("Canvas_Title_Response");

            Text errorlogin = canvaslogin.GetComponentInChildren<Text>();
            errorlogin.text = message;
            Canvas cl = canvaslogin.GetComponent<Canvas>();
            cl.enabled = true;
        }
        if (Password != string.Empty)
            step2 = true;
        else
        {
            message = message + "Password Field Empty \n";
            GameObject canvaslogin = GameObject.Find("Canvas_Title_Response");

            Text errorlogin = canvaslogin.GetComponentInChildren<Text>();
            errorlogin.text = message;
            Canvas cl = canvaslogin.GetComponent<Canvas>();
            cl.enabled = true;
        }
        if (step1 && step2)
        {
            WWWForm form = new WWWForm();
            form.AddField("Email", Email);
            form.AddField("Password", Password);
            string url = "https://game-backend.example/unitymmlogin.php";

            WWW w = new WWW(url, form);
            StartCoroutine(login(w));
         }

    }

    /// <summary>
    /// Success requires the body to equal the literal exactly, and any other text counts as a
    /// failed login. Save and ClearSave both load the LoggingIn scene, so a success always changes
    /// scene whether or not Remember is ticked.
    /// </summary>
    IEnumerator login(WWW w)
    {
        yield return w;
        if ((w.error == null ))
        {
            if (w.text == "login-is-SuccessFul")
            {
                if (remember.isOn)
                    Save();
                else
                    ClearSave();
            }
            else
            {
                message = "Login Unsuccessful, Please Try Again.";
                GameObject canvaslogin = GameObject.Find("Canvas_Title_Response");

                Text errorlogin = canvaslogin.GetComponentInChildren<Text>();
                errorlogin.text = message;
                Canvas cl = canvaslogin.GetComponent<Canvas>();
                cl.enabled = true;
            }
        }
        else
        {
            message = "Server Error, Please Try Again.";
            GameObject canvaslogin = GameObject.Find("Canvas_Title_Response");

            Text errorlogin = canvaslogin.GetComponentInChildren<Text>();
            errorlogin.text = message;
            Canvas cl = canvaslogin.GetComponent<Canvas>();
            cl.enabled = true;
        }
    }

        /// <summary>
        /// The Tab and Return checks run before the fields are copied at the bottom, so Return acts
        /// on the values cached in the previous frame.
        /// </summary>
        void Update()
    {     

        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (email.GetComponent<InputField>().isFocused )
            {
                password.GetComponent<InputField>().Select();
            }
            if (password.GetComponent<InputField>().isFocused )
            {
                email.GetComponent<InputField>().Select();
            }
         }

        if (Input.GetKeyDown(KeyCode.Return))
        {
            // This repeats the emptiness test so that Return with an empty field does nothing,
            // where the button would show the error canvas.
            if (Email != string.Empty && Password != string.Empty)
                LoginButton();
        }

        Email = email.GetComponent<InputField>().text;
        Password = password.GetComponent<InputField>().text;

        

    }

    /// <summary>
    /// Toggles the registration canvas on or off with each call.
    /// </summary>
    public void Registration()
    {
        GameObject canvasreg = GameObject.Find("Canvas_Register");
        Canvas cr = canvasreg.GetComponent<Canvas>();

        if (cr.enabled == true)
            cr.enabled = false;
        else
            cr.enabled = true;

    }

    /// <summary>
    /// Toggles the forgot-password canvas in the same way as Registration.
    /// </summary>
    public void Forgot()
    {
        GameObject canvasreg = GameObject.Find("Canvas_Forgot_Password");
        Canvas cr = canvasreg.GetComponent<Canvas>();

        if (cr.enabled == true)
            cr.enabled = false;
        else
            cr.enabled = true;

    }


    public void Close_TitleScreem_Response()
    {

        GameObject close_canvasreg = GameObject.Find("Canvas_Title_Response");
        Canvas close_cr = close_canvasreg.GetComponent<Canvas>();
        close_cr.enabled = false;
    }

    /// <summary>
    /// Overwrites playerInfo.dat in persistentDataPath with the credentials as JSON. It also passes
    /// the email to the next scene through SceneDataShare.userDataEmail.
    /// </summary>
    private void Save()
    {

        PlayerData data = new PlayerData();
        data.email = Email;
        data.password = Password;

        File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));

        SceneDataShare.userDataEmail = Email;

        SceneManager.LoadScene("LoggingIn");
    }

    /// <summary>
    /// Keeps the credentials in PlayerPrefs instead of the file, with the same hand-off and scene
    /// load as Save.
    /// </summary>
    private void WindowsSave()
    {
        PlayerPrefs.SetString("email", Email);
        PlayerPrefs.SetString("password", Password);


        SceneDataShare.userDataEmail = Email;

        SceneManager.LoadScene("LoggingIn");
    }

    /// <summary>
    /// Writes empty strings to the file rather than deleting it, so a later Load fills both fields
    /// with empty text. It also removes the PlayerPrefs keys.
    /// </summary>
    private void ClearSave()
    {

        PlayerData data = new PlayerData();
        data.email = string.Empty;
        data.password = string.Empty;

        File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));

        PlayerPrefs.DeleteKey("email");
        PlayerPrefs.DeleteKey("password");

        SceneDataShare.userDataEmail = Email;

        SceneManager.LoadScene("LoggingIn");
    }

    public void Load()
    {
        // The file is read first and PlayerPrefs second, so when both exist the PlayerPrefs values
        // are the ones left in the fields.
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {

            PlayerData data = null;
            try
            {
                data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat"));
            }
            catch (ArgumentException)
            {
                data = null;
            }

            if (data != null)
            {
                emailtext.GetComponent<InputField>().text = data.email;
                passwordtext.GetComponent<InputField>().text = data.password;
            }
        }

        if (PlayerPrefs.HasKey("email"))
        {
            emailtext.GetComponent<InputField>().text = PlayerPrefs.GetString("email");
            // The stored password is restored only when an email key is also present.
            if (PlayerPrefs.HasKey("password"))
            {
                passwordtext.GetComponent<InputField>().text = PlayerPrefs.GetString("password");
            }
        }
    }

    public void Forgot_Button()
    {
        EmailForgot = emailforgot.GetComponent<InputField>().text;
        WWWForm form = new WWWForm();
        form.AddField("UserEmail", EmailForgot);
        string url = "https://game-backend.example/unitymmforgot.php";

        WWW w = new WWW(url, form);
        StartCoroutine(forgotsent(w));
    }

    /// <summary>
    /// Reports the outcome through the field's placeholder after clearing the typed text, so the
    /// message shows without a separate canvas. Any reply other than "sent" is shown as an unknown
    /// email, while a network error reloads the Titlescreen scene.
    /// </summary>
    IEnumerator forgotsent(WWW w)
    {
        yield return w;
        if ((w.error == null))
        {
            if (w.text == "sent")
            {
                emailforgot.GetComponent<InputField>().text = string.Empty;
                emailforgot.GetComponent<InputField>().placeholder.GetComponent<Text>().text = "Password reset sent - may take a few mins";
            }
            else
            {
                emailforgot.GetComponent<InputField>().text = string.Empty;
                emailforgot.GetComponent<InputField>().placeholder.GetComponent<Text>().text = "Email not found!";

            }
        }
        else
        {
            SceneManager.LoadScene("Titlescreen");
        }
    }

    /// <summary>
    /// Returns the text after the key up to the next '|'. For example, with data
    /// "maintenance:0|eta:now|message:hi" and key "eta:", IndexOf gives 14, the substring from 18
    /// is "now|message:hi", and trimming at '|' leaves "now". If the key is absent, IndexOf gives
    /// -1 and the substring starts at index.Length - 1.
    /// </summary>
    string GetDataValue(string data, string index)
    {
        string value = data.Substring(data.IndexOf(index) + index.Length);
        if (value.Contains("|"))
        {
            value = value.Remove(value.IndexOf("|"));
        }
        return value;
    }
}

/// <summary>
/// Marked Serializable so JsonUtility writes and reads its public fields.
/// </summary>
[Serializable]

class PlayerData
{
    public string email;
    public string password;
}
