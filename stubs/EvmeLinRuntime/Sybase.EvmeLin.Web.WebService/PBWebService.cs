// Stand-in for the application runtime's web-service host (assembly Sybase.EvmeLin.Web.WebService): the base
// class of the web services that the generator (007_PBWebservicesTools) emits. It starts the application's
// session, creates the exported non-visual object, fires its activate/deactivate events around a call and
// reports a failed call as a SOAP fault.
using System;
using System.Web.Services.Protocols;

namespace Sybase.EvmeLin.Web.WebServices
{
    public delegate PBLong PBM_EventHandler();

    public abstract class PBWebService
    {
        public PBM_EventHandler ActivateEvent;
        public PBM_EventHandler DeActivateEvent;
        public PBM_EventHandler CanBePooledEvent;

        private PBNonVisualObject _component;

        protected abstract Type InitSession();
        protected abstract Type GetComponentType();
        protected abstract void ComponentCreated(PBNonVisualObject nvo);

        protected void Initialize()
        {
            if (_component != null)
                return;
            InitSession();
            _component = (PBNonVisualObject)CreateObject(GetComponentType());
            ComponentCreated(_component);
        }

        protected void Activate()
        {
            if (ActivateEvent != null)
                ActivateEvent();
        }

        protected void Deactivate()
        {
            if (DeActivateEvent != null)
                DeActivateEvent();
        }

        protected void HandleException(Exception e)
        {
            throw new SoapException(e.Message, SoapException.ServerFaultCode, e);
        }

        public object CreateObject(Type t)
        {
            return Activator.CreateInstance(t);
        }
    }
}
