#region

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;

#endregion

namespace Prirelin.EldaRo._61._183._11._239
{
    /// <summary>
    /// 用户信息服务（登录、意见、修改密码）
    /// </summary>
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "UInfoServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class UInfoService : SoapHttpClientProtocol
    {
        public UInfoService()
        {
            this.Url = global::Prirelin.EldaRo.Properties.Settings.Default.BriveNor_103_41_52_21_UInfoService;
        }
        
        /// <summary>
        /// 登录：{代码, 信息, 学校, SN, 状态}，代码 "1" 为成功
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetUInfos", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetUInfos(string uname, string upwd, string lcode)
        {
            object[] results = this.Invoke("GetUInfos", new object[] { uname, upwd, lcode });
            return ((string[])(results[0]));
        }
        
        [SoapDocumentMethod("http://tempuri.org/SubmitSuggest", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SubmitSuggest(string uname, string upwd, string title, string relcode, string content)
        {
            object[] results = this.Invoke("SubmitSuggest", new object[] { uname, upwd, title, relcode, content });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// 修改密码：{代码, 信息}，代码 "1" 为成功
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/ChangeUserCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] ChangeUserCode(string uname, string oldpwd, string newpwd)
        {
            object[] results = this.Invoke("ChangeUserCode", new object[] { uname, oldpwd, newpwd });
            return ((string[])(results[0]));
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class GetBackPwdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal GetBackPwdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class SubmitSuggestCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal SubmitSuggestCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class ApplyNewSchoolCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal ApplyNewSchoolCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class ChangeUserCodeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal ChangeUserCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class DownBookByRegCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal DownBookByRegCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class GetSchoolListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal GetSchoolListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class GetUInfosCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal GetUInfosCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class RegUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal RegUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class RegUserExistCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal RegUserExistCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class CheckSoftInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal CheckSoftInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCode("System.Web.Services", "4.6.79.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class GetSNFreeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        
        internal GetSNFreeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
}
