/*
 * Serializable class with no properties, so settings fill nothing here.
 */
using System;

namespace tsbficEntrustParaT.Web.ViewModels.FrmtsbficEntrustParaT_tsbficEntrustPara
{
    [Serializable]
    public class ModifyPageSettingViewModel
    {
    }
}
