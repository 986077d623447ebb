namespace GALVETIX.Watch.ClientAPI.Properties
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows.Data;
    using System.Windows;
    using System.Windows.Markup;

    [GeneratedCode("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public class ResourcesBindingExtension : MarkupExtension
    {
        public string ResourceKey { get; set; }
        
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var binding = ProvideBinding();
        
            var target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (target != null && target.TargetObject is System.Windows.Setter)
                return binding;

            return binding.ProvideValue(serviceProvider);
        }
        
        public System.Windows.Data.Binding ProvideBinding()
        {
            return new System.Windows.Data.Binding(ResourceKey) { Source = Resources.Instance };
        }
        
        public void SetBinding(DependencyObject target, DependencyProperty targetProperty)
        {
            BindingOperations.SetBinding(target, targetProperty, ProvideBinding());
        }
        
        public string Value { get { return Resources.ResourceManager.GetString(ResourceKey, Resources.Culture); } }
    }
}

namespace GALVETIX.Watch.ClientAPI.Properties.Bindings
{
    public class CEFd_InvalidLicense : ResourcesBindingExtension
    {
        public CEFd_InvalidLicense()
        {
            this.ResourceKey = "CEFd_InvalidLicense";
        }
    }
    
    public class CEFd_MultiplicityExceeded : ResourcesBindingExtension
    {
        public CEFd_MultiplicityExceeded()
        {
            this.ResourceKey = "CEFd_MultiplicityExceeded";
        }
    }
    
    public class CEF_AuthTimeout : ResourcesBindingExtension
    {
        public CEF_AuthTimeout()
        {
            this.ResourceKey = "CEF_AuthTimeout";
        }
    }
    
    public class CEF_Banned : ResourcesBindingExtension
    {
        public CEF_Banned()
        {
            this.ResourceKey = "CEF_Banned";
        }
    }
    
    public class CEF_InternalError : ResourcesBindingExtension
    {
        public CEF_InternalError()
        {
            this.ResourceKey = "CEF_InternalError";
        }
    }
    
    public class CEF_InvalidLicense : ResourcesBindingExtension
    {
        public CEF_InvalidLicense()
        {
            this.ResourceKey = "CEF_InvalidLicense";
        }
    }
    
    public class CEF_LoginAttemptLimitExceeded : ResourcesBindingExtension
    {
        public CEF_LoginAttemptLimitExceeded()
        {
            this.ResourceKey = "CEF_LoginAttemptLimitExceeded";
        }
    }
    
    public class CEF_MultiplicityExceeded : ResourcesBindingExtension
    {
        public CEF_MultiplicityExceeded()
        {
            this.ResourceKey = "CEF_MultiplicityExceeded";
        }
    }
    
    public class CEF_NoSuchUser : ResourcesBindingExtension
    {
        public CEF_NoSuchUser()
        {
            this.ResourceKey = "CEF_NoSuchUser";
        }
    }
    
    public class CEF_WrongLoginPassPair : ResourcesBindingExtension
    {
        public CEF_WrongLoginPassPair()
        {
            this.ResourceKey = "CEF_WrongLoginPassPair";
        }
    }
    
    public class Error_InvalidServerType : ResourcesBindingExtension
    {
        public Error_InvalidServerType()
        {
            this.ResourceKey = "Error_InvalidServerType";
        }
    }
    
    public class Error_InvalidServerVersion : ResourcesBindingExtension
    {
        public Error_InvalidServerVersion()
        {
            this.ResourceKey = "Error_InvalidServerVersion";
        }
    }
    
    public class Error_ServerNotResponse : ResourcesBindingExtension
    {
        public Error_ServerNotResponse()
        {
            this.ResourceKey = "Error_ServerNotResponse";
        }
    }
    
    public class Error_UnknownServerResponse : ResourcesBindingExtension
    {
        public Error_UnknownServerResponse()
        {
            this.ResourceKey = "Error_UnknownServerResponse";
        }
    }
    
    public class exc_wrongPort : ResourcesBindingExtension
    {
        public exc_wrongPort()
        {
            this.ResourceKey = "exc_wrongPort";
        }
    }
}
