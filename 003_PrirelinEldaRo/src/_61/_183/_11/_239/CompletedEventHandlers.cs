#region

using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

#endregion

namespace Prirelin.EldaRo._61._183._11._239
{
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void GetBackPwdCompletedEventHandler(object sender, GetBackPwdCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void SubmitSuggestCompletedEventHandler(object sender, SubmitSuggestCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void ApplyNewSchoolCompletedEventHandler(object sender, ApplyNewSchoolCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void ChangeUserCodeCompletedEventHandler(object sender, ChangeUserCodeCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void DownBookByRegCompletedEventHandler(object sender, DownBookByRegCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void GetSchoolListCompletedEventHandler(object sender, GetSchoolListCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void GetUInfosCompletedEventHandler(object sender, GetUInfosCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void RegUserCompletedEventHandler(object sender, RegUserCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void RegUserExistCompletedEventHandler(object sender, RegUserExistCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void CheckSoftInfoCompletedEventHandler(object sender, CheckSoftInfoCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    public delegate void GetSNFreeCompletedEventHandler(object sender, GetSNFreeCompletedEventArgs e);
}
