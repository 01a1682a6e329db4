namespace CYVETO.CYVETOFramework
{
    // Wrapper class used to wrap a BaseDataClass object residing remotely
    // in another appdomain.
    // This wrapper is also used by remote code to push the object back to the client
    // through the remoting mechanism.
    // To ensure that this wrapper is allways valid only public members are 
    // exposed. Take care to only expose those members that we are sure will
    // be there next time the object is 'CreateInstance(...)'d
    public class RemoteObjectClientWrapper<T>
        where T: SmallBaseObject
    {
        private T remoteObject;
        

        public RemoteObjectClientWrapper(T remoteObject)
        {
            this.remoteObject = remoteObject;
        }

        public void ClientLoad(string guid)
        {
            this.remoteObject = (T)remoteObject.ClientLoad(guid);
        }


        public T RemoteObject            
        {
            get { return remoteObject;}
        }

        public string ID
        {
            get { return remoteObject.ID;}
        }
    }
}
