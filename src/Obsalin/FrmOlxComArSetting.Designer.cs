/*
 * The settings form's controls: login, intervals and phone options on TabOptions, urls on TabFilters.
 */
using Sunny.UI;
using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmOlxComArSetting
    {
        private void InitializeComponent()
        {
            Size = new Size(460, 480);
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);

            Row(TabOptions, 10, LblLogin = new UILabel());
            Row(TabOptions, 40, LblUsername = new UILabel(), Username = new UITextBox { Width = 200 });
            Row(TabOptions, 70, LblPassword = new UILabel(), Password = new UITextBox { Width = 200, PasswordChar = '*' });
            Row(TabOptions, 100, LblInterval = new UILabel());
            Row(TabOptions, 130, LblIntervalList = new UILabel(), IntervalListMin = new UITextBox { Width = 40 },
                uiLabel11 = new UILabel { Text = "-", Width = 10 }, IntervalListMax = new UITextBox { Width = 40 }, LblSecond1 = new UILabel());
            Row(TabOptions, 160, LblIntervalNextPage = new UILabel(), IntervalNextPageMin = new UITextBox { Width = 40 },
                uiLabel7 = new UILabel { Text = "-", Width = 10 }, IntervalNextPageMax = new UITextBox { Width = 40 }, LblSecond2 = new UILabel());
            Row(TabOptions, 190, LblIntervalDetail = new UILabel(), IntervalDetailMin = new UITextBox { Width = 40 },
                uiLabel1 = new UILabel { Text = "-", Width = 10 }, IntervalDetailMax = new UITextBox { Width = 40 }, LblSecond3 = new UILabel());
            Row(TabOptions, 220, LblOptions = new UILabel());
            Row(TabOptions, 250, IsSaveOnlyHasPhone = new UICheckBox { Width = 300 });
            Row(TabOptions, 280, LblPhoneFormat = new UILabel { Text = "Phone format" },
                PhoneFormat = new UIComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList });
            PhoneFormat.Items.AddRange(new object[] { "+54 9 11 1234-5678", "011 15 1234-5678", "+5491112345678" });
            Row(TabOptions, 310, LblFilterPhoneInitial = new UILabel { Text = "Phone initials" }, FilterPhoneInitial = new UITextBox { Width = 200 });
            Row(TabOptions, 340, FilterPhoneInitialInfo = new UILabel { Width = 400 });
            Row(TabOptions, 370, BtnReset = new UISymbolButton { Width = 150 });
            Row(TabFilters, 10, LblFilterUrls = new UILabel { Width = 300 });
            Row(TabFilters, 40, FilterUrls = new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Size = new Size(400, 300) });

            Load += FrmOlxComArSetting_Load;
            FormClosing += FrmOlxComArSetting_FormClosing;
            BtnReset.Click += BtnReset_Click;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
        }

        static void Row(Control page, int y, params Control[] controls)
        {
            int x = 10;
            foreach (var control in controls)
            {
                control.Location = new Point(x, y);
                x += control.Width + 5;
                page.Controls.Add(control);
            }
        }
    }
}
