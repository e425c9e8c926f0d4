namespace TelraTor
{
    using ObroVik.MSO;
    using Microsoft.Office.Core;
    using System;
    using System.ComponentModel;
    using System.Drawing.Imaging;

    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {
        private void UpdateItemVisibility()
        {
            try
            {
                if (this.recentItemOne.Text == "")
                {
                    this.recentItemOne.Visible = false;
                    this.recentItemOneAux.Visible = false;
                }
                else
                {
                    this.recentItemOne.Visible = true;
                    this.recentItemOneAux.Visible = true;
                }
                if (this.recentItemTwo.Text == "")
                {
                    this.recentItemTwo.Visible = false;
                    this.recentItemTwoAux.Visible = false;
                }
                else
                {
                    this.recentItemTwo.Visible = true;
                    this.recentItemTwoAux.Visible = true;
                }
                if (this.recentItemThree.Text == "")
                {
                    this.recentItemThree.Visible = false;
                    this.recentItemThreeAux.Visible = false;
                }
                else
                {
                    this.recentItemThree.Visible = true;
                    this.recentItemThreeAux.Visible = true;
                }
                if (((this.recentItemOne.Text == "") && (this.recentItemTwo.Text == "")) && (this.recentItemThree.Text == ""))
                {
                    this.recentLabelOne.Visible = false;
                    this.recentLabelTwo.Visible = false;
                    this.recentLabelThree.Visible = false;
                    this.recentLabelFour.Visible = false;
                }
                else
                {
                    this.recentLabelOne.Visible = true;
                    this.recentLabelTwo.Visible = true;
                    this.recentLabelThree.Visible = true;
                    this.recentLabelFour.Visible = true;
                }
                if (this.imageOpenButton.Text == "")
                {
                    this.imageOpenButton.Visible = false;
                    this.pinnedItemOneAux.Visible = false;
                }
                else
                {
                    this.imageOpenButton.Visible = true;
                    this.pinnedItemOneAux.Visible = true;
                }
                if (this.imageSaveButton.Text == "")
                {
                    this.imageSaveButton.Visible = false;
                    this.pinnedItemTwoAux.Visible = false;
                }
                else
                {
                    this.imageSaveButton.Visible = true;
                    this.pinnedItemTwoAux.Visible = true;
                }
                if (this.imageCloseButton.Text == "")
                {
                    this.imageCloseButton.Visible = false;
                    this.pinnedItemThreeAux.Visible = false;
                }
                else
                {
                    this.imageCloseButton.Visible = true;
                    this.pinnedItemThreeAux.Visible = true;
                }
                if (((this.imageOpenButton.Text == "") && (this.imageSaveButton.Text == "")) && (this.imageCloseButton.Text == ""))
                {
                    this.pinnedLabelOne.Visible = false;
                    this.pinnedLabelTwo.Visible = false;
                    this.pinnedLabelThree.Visible = false;
                    this.pinnedLabelFour.Visible = false;
                }
                else
                {
                    this.pinnedLabelOne.Visible = true;
                    this.pinnedLabelTwo.Visible = true;
                    this.pinnedLabelThree.Visible = true;
                    this.pinnedLabelFour.Visible = true;
                }
                if (this.effectItemOne.Text == "")
                {
                    this.effectItemOne.Visible = false;
                    this.toolItemOneAux.Visible = false;
                }
                else
                {
                    this.effectItemOne.Visible = true;
                    this.toolItemOneAux.Visible = true;
                }
                if (this.effectItemTwo.Text == "")
                {
                    this.effectItemTwo.Visible = false;
                    this.toolItemTwoAux.Visible = false;
                }
                else
                {
                    this.effectItemTwo.Visible = true;
                    this.toolItemTwoAux.Visible = true;
                }
                if (this.effectItemThree.Text == "")
                {
                    this.effectItemThree.Visible = false;
                    this.toolItemThreeAux.Visible = false;
                }
                else
                {
                    this.effectItemThree.Visible = true;
                    this.toolItemThreeAux.Visible = true;
                }
                if (((this.effectItemOne.Text == "") && (this.effectItemTwo.Text == "")) && (this.effectItemThree.Text == ""))
                {
                    this.toolLabel.Visible = false;
                }
                else
                {
                    this.toolLabel.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        public void Addrecentfile()
        {
            try
            {
                Support.IniFile iniFile = new Support.IniFile();
                this.recentItemOne.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51019), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.recentItemOne.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51046), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.recentItemOne.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51046), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.recentItemTwo.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51087), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.recentItemTwo.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51114), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.recentItemTwo.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51114), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.recentItemThree.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51155), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.recentItemThree.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51182), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.recentItemThree.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51182), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageOpenButton.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51223), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageOpenButton.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51250), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageOpenButton.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51250), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageSaveButton.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51291), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageSaveButton.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51318), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageSaveButton.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51318), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageCloseButton.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51359), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageCloseButton.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51386), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.imageCloseButton.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51386), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemOne.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51427), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemOne.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51454), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemOne.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51454), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemTwo.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51495), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemTwo.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51522), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemTwo.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51522), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemThree.Text = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51563), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemThree.Description = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51590), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
                this.effectItemThree.Tooltip = iniFile.ReadValue(Support.StringResourceTable.ReadInternedString(50998), Support.StringResourceTable.ReadInternedString(51590), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Support.StringResourceTable.ReadInternedString(23649)).ToString();
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }
}
