/*
 * Settings editor for the session's configuration: on load the controls are filled from
 * Session.Cfg, and edits go back into that same object. The phone format, the "save only with
 * phone" box and the phone-initial filter are written as soon as they change. Login and interval
 * fields are written only when the form closes. The SdhInit flag holds off the phone-initial
 * preview until loading has filled every control, and the password is kept encrypted in the config
 * and shown decrypted.
 */
using Newtonsoft.Json.Linq;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmOlxComArSetting : UIEditForm
    {
        /// <summary>
        /// Shared session whose Cfg object is edited in place; no copy is made, so every write here
        /// is visible to the rest of the app at once.
        /// </summary>
        AppSession Session;
        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;
        /// <summary>
        /// Stays false while Load runs SetCfg, so change events raised by filling the controls
        /// don't build the preview from half-loaded values.
        /// </summary>
        bool SdhInit = false; // see PhoneFormat_SelectedIndexChanged

        public FrmOlxComArSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;
            
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            // The form joins App.TranslateForms and is labelled once here.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs when SetCfg changes the selected index, so Reset can change the stored
            // phone format right away.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Order matters: fill the controls with the flag still false, then set it, then build the
        /// preview once explicitly.
        /// </summary>
        private void FrmOlxComArSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        /// <summary>
        /// Only the controls are reset to a fresh AppSettings; values reach Session.Cfg through the
        /// change handlers or at closing.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            AppSettings Cfg = new AppSettings();
            SetCfg(Cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Commits the text fields. ToInt keeps the previous value when the text doesn't parse, so
        /// typing "abc" into a minimum leaves the old number in place.
        /// </summary>
        private void FrmOlxComArSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            int ToInt(UITextBox box, int old) => int.TryParse(box.Text, out int value) ? value : old;
            AppSettings cfg = Session.Cfg;
            cfg.Username = Username.Text;
            // The key expression must match the one SetCfg uses to decrypt, or the stored password
            // can't be read back.
            cfg.Password = Password.Text.EncryptRSA("OLXService".SERT(2073358515));
            cfg.IntervalListMin = ToInt(IntervalListMin, cfg.IntervalListMin);
            cfg.IntervalListMax = ToInt(IntervalListMax, cfg.IntervalListMax);
            cfg.IntervalNextPageMin = ToInt(IntervalNextPageMin, cfg.IntervalNextPageMin);
            cfg.IntervalNextPageMax = ToInt(IntervalNextPageMax, cfg.IntervalNextPageMax);
            cfg.IntervalDetailMin = ToInt(IntervalDetailMin, cfg.IntervalDetailMin);
            cfg.IntervalDetailMax = ToInt(IntervalDetailMax, cfg.IntervalDetailMax);
            cfg.FilterUrls = FilterUrls.Text;
        }

        /// <summary>
        /// Fills the controls from cfg without touching Session.Cfg directly. FilterPhoneInitial is
        /// set before PhoneFormat, so once SdhInit is true both change handlers may rebuild the
        /// preview.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so that an empty stored password shows an empty box rather than the
            // previous text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (!String.IsNullOrEmpty(cfg.Password)) Password.Text = cfg.Password.DecryptRSA("OLXService".SERT(2073358515));
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Takes all labels from BaseConfig&lt;CT&gt;.Current. The window title, the options tab
        /// and the options label share one text.
        /// </summary>
        public void TranslateForm()
        {
            CT Ct = BaseConfig<CT>.Current;
            Text = Ct.Options;
            TabOptions.Text = Ct.Options;
            TabFilters.Text = Ct.Filters;
            LblLogin.Text = Ct.Login;
            LblUsername.Text = Ct.Username;
            LblPassword.Text = Ct.Password;
            LblOptions.Text = Ct.Options;
            IsSaveOnlyHasPhone.Text = Ct.IsSaveOnlyHasPhone;
            LblInterval.Text = Ct.Interval;
            LblIntervalList.Text = Ct.GetList;
            LblIntervalNextPage.Text = Ct.NextPage;
            LblIntervalDetail.Text = Ct.GetDetail;
            LblSecond1.Text = Ct.Seconds;
            LblSecond2.Text = Ct.Seconds;
            LblSecond3.Text = Ct.Seconds;
            LblFilterUrls.Text = Ct.FilterBlockedUrls;
            BtnReset.Text = Ct.ResetDefault;
        }

        /// <summary>
        /// Builds the preview of the phone-initial filter and stores the cleaned input in the
        /// config. The preview keeps its starting value unless both the phone format and the
        /// initials are non-empty.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            var filterPhoneInitial = "".SERT(1606048879);
            try
            {
                // The cleaned text is written back to the box and then to the config, so the
                // stored value never contains the removed sequence.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("䟴".SERT(181618643), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!String.IsNullOrEmpty(PhoneFormat.Text) && !String.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The prefix is the part of the chosen phone format between two markers.
                    var prefix = PhoneFormat.Text.GetBetween("罗".SERT(671973247), "덳".SERT(385594202));
                    if (!String.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        var temp = FilterPhoneInitial.Text.Split(new[] { "䪵".SERT(6245006) }, StringSplitOptions.None);
                        var listOfInitial = new List<string>();
                        foreach (var item in temp)
                        {
                            // Each piece becomes prefix, piece and a fixed suffix. For pieces A
                            // and B the joined result is prefix A suffix, separator, prefix B
                            // suffix.
                            listOfInitial.Add($"{prefix}{item}{"ꙂꙂ".SERT(2030544442)}");
                        }
                        filterPhoneInitial = String.Join("㐾㐲".SERT(86651922), listOfInitial);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its message, and the preview falls back to its starting
                // value instead of letting the event handler throw.
                App.Debug($"{"".SERT(2082296763)}{ex.Message}", "쥺쥍쥍쥐쥍".SERT(1651231039));
            }

            // The localized PhoneInitial text is appended whether or not building the preview
            // succeeded.
            FilterPhoneInitialInfo.Text = filterPhoneInitial + "孊孄".SERT(1489066852) + BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer-created components are disposed here, and only during explicit
            // disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
