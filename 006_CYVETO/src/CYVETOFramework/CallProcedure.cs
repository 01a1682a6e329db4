/*
 * Runs a method, named by a Type, a method name and arguments, either across the network from a
 * client or directly in the current process by reflection. Invoke is the entry point: on a client
 * it sends the call through a one-proxy web service, a WCF client loaded at run time, or
 * inner_Invoke, and retries on web errors with the same action id. On the server side it may pick
 * a CallProcedure subclass whose DifferentEndpoint names a WCF endpoint in server.config and
 * forward the call there. inner_Invoke runs the method and stores each result under the action id
 * in RetKolekce.Instance, so a repeated attempt numbered above one gets the stored value instead
 * of running the method again. Arguments and results travel as Base64 text or byte arrays made by
 * BinaryFormatter, and CounterStreamBytes adds up the bytes that client WCF calls receive.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Trida pro volani metod pomoci jejich nazvu v jednotlivych sub-aplikacich.
    /// Jeji metoda lze volat (i z jineho nez puvodniho procesu - diky System.Reflection).
    /// </summary>    
    [ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.AlwaysServer)]
    public class CallProcedure : cBaseForSingl
    {
        /// <summary>
        /// Running total of result bytes that InvokeWcf received for calls made from the client.
        /// Writing this public field directly raises no event; only the CounterStreamBytes setter
        /// notifies listeners.
        /// </summary>
        public static int counterStreamBytes = 0;
        /// <summary>
        /// Backing delegate for CounterChanged; the add and remove accessors swap it with
        /// Interlocked.CompareExchange.
        /// </summary>
        private static System.EventHandler counterChanged;


        public CallProcedure()
        {
        }

        public static string UpravitAssembly(string assembly)
        {
            string pattern = "Version=[0-9\\.]*,";
            Regex rg = new Regex(pattern);
            assembly = rg.Replace(assembly, "");
            return assembly;
        }

        public static object B64String2Obj(string Base64String)
        {
            object Object = null;
            // Null or empty text returns null without touching BinaryFormatter. Otherwise the
            // Base64 text is decoded and one object graph is read from the start of the bytes;
            // invalid Base64 makes Convert.FromBase64String throw FormatException.
            if (!string.IsNullOrEmpty(Base64String))
            {
                byte[] dataArray = Convert.FromBase64String(Base64String);
                using (MemoryStream memoryStream = new MemoryStream(dataArray))
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    Object = binaryFormatter.Deserialize(memoryStream);
                }
                dataArray = null;
            }
            return Object;
        }

        public static string Obj2B64String(object Object)
        {
            string Base64String = null;
            // Inverse of B64String2Obj: null gives null, and any other object graph is written
            // with BinaryFormatter into memory and then Base64-encoded. A type in the graph that
            // is not serializable makes Serialize throw.
            if (Object != null)
            {
                byte[] dataArray;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Serialize(memoryStream, Object);
                    dataArray = memoryStream.GetBuffer();
                }
                Base64String = Convert.ToBase64String(dataArray);
            }
            return Base64String;
        }

        /// <summary>
        /// Zmeni dany retezec do binarni serializace. Funkce je pomalejsi novejsi verze funkce B64String2obj,
        /// ktera pouziva funkci blizkou binarni serializaci.
        /// </summary>
        /// <param name="Base64String">Base64 retezec</param>
        /// <returns>Vrati serializovany objekt.</returns>
        public static object B64String2ObjSave(string Base64String)
        {
            object Object = null;
            // Null or empty text returns null here, so the two-argument overload is reached only
            // with non-empty input.
            if (!string.IsNullOrEmpty(Base64String))
            {
                Object = B64String2ObjSave(Base64String, null);
            }
            return Object;
        }
        /// <summary>
        /// Zmeni dany retezec do binarni serializace objektu typ typ. Funkce je pomalejsi novejsi verze funkce B64String2obj, ktera pouziva funkci blizkou binarni serializaci.
        /// </summary>
        /// <param name="Base64String">Base64 retezec</param>
        /// <param name="typ">Typ objektu, na ktery mame data prevest.</param>
        /// <returns>Vrati serializovany objekt.</returns>
        public static object B64String2ObjSave(string Base64String, Type typ)
        {
            object Object = null;

            // The flag is set to true on the line above, so the call goes straight to
            // B64String2Obj and the result is whatever BinaryFormatter restores.
            bool dontwork = true;
            if (dontwork)
            {
                Object = B64String2Obj(Base64String);
            }
            else
            {
                if (typ == null)
                {
                    typ = new SerializovanyObjekt().GetType();
                }
                Stream stream = new MemoryStream(Convert.FromBase64String(Base64String));
                XmlSerializer xml = new XmlSerializer(typ);
                Object = xml.Deserialize(stream);
                stream.Close();
                if (Object is SerializovanyObjekt)
                {
                    typ = Type.GetType(((SerializovanyObjekt)Object).AssemblyQualifiedName);
                    ArrayList al = ((SerializovanyObjekt)Object).arrayList;
                    Object = B64String2ObjSave(((SerializovanyObjekt)Object).SerializeString, typ);
                    if (Object is ISerializace)
                    {
                        ((ISerializace)Object).SetObjectData(al);
                    }
                }
                if (Object is SpatnyObjekt)
                {
                    Object = VratSpatnyObjekt(((SpatnyObjekt)Object).hodnota);
                }
                if (Object is NH_ArrayObject_Int_Novy || Object is SmallBaseObject)
                {
                    Object = VratSpatnyObjekt(Object);
                }

                if (Object is HashSerialize)
                {
                    Object = ((HashSerialize)Object).VratHashTable();
                }
            }

            return Object;
        }

        /// <summary>
        /// Zmeni dany objekt do textove podoby. Funkce je pomalejsi novejsi verze funkce Obj2B64String,
        /// ktera pouziva funkci blized binarni serializaci.
        /// </summary>
        /// <param name="Object">Serializovany objekt</param>
        /// <returns>Vrati serializovany Base64 retezec.</returns>
        public static string Obj2B64StringSave(object Object)
        {
            string Base64String = null;

            // The flag is set to true on the line above, so the text comes from Obj2B64String and
            // a null object gives null.
            bool dontwork = true;
            if (dontwork)
            {
                Base64String = Obj2B64String(Object);
            }
            else
            {
                if (Object != null)
                {
                    if (Object is Hashtable)
                    {
                        HashSerialize kol = new HashSerialize();
                        kol.NactiHashTable((Hashtable)Object);
                        Object = kol;
                    }
                    Object = UpravSpatnyObjekt(Object);

                    Type typ = Object.GetType();
                    byte[] B = null;
                    MemoryStream ob = new MemoryStream();
                    XmlSerializer xml = new XmlSerializer(Object.GetType());
                    xml.Serialize(ob, Object);
                    ob.Flush();
                    B = ob.GetBuffer();
                    ob.Close();
                    Base64String = Convert.ToBase64String(B);
                    B = null;
                    if (!(Object is SerializovanyObjekt))
                    {
                        SerializovanyObjekt so = new SerializovanyObjekt();
                        so.AssemblyQualifiedName = typ.AssemblyQualifiedName;
                        so.SerializeString = Base64String;
                        if (Object is ISerializace)
                        {
                            so.arrayList = ((ISerializace)Object).GetObjectData();
                        }
                        Base64String = Obj2B64StringSave(so);
                    }
                }
            }
            return Base64String;
        }

        /// <summary>
        /// Uprava atributu pro objekt do xml.
        /// </summary>
        /// <param name="obj">Najde spravny objekt</param>
        /// <returns>Vrati spravny objekt</returns>
        private static object UpravSpatnyObjekt(object obj)
        {
            // Maps values to forms with special handling. A string that is exactly the control
            // character with code 16 or 17 becomes a SpatnyObjekt holding "CHAR_16" or "CHAR_17".
            // An NH_ArrayObject_Int is copied, item by item, into an NH_ArrayObject_Int_Novy with
            // the same PocetRadek. A DataTable with no name is renamed "table1" in place, so the
            // caller's table changes too. Any other value is returned unchanged.
            if (obj is string)
            {
                if (obj.ToString() == Convert.ToChar(16).ToString())
                {
                    obj = new SpatnyObjekt();
                    ((SpatnyObjekt)obj).hodnota = "CHAR_16";
                }
                else if (obj.ToString() == Convert.ToChar(17).ToString())
                {
                    obj = new SpatnyObjekt();
                    ((SpatnyObjekt)obj).hodnota = "CHAR_17";
                }
            }
            else if (obj is NH_ArrayObject_Int)
            {
                NH_ArrayObject_Int_Novy n = new NH_ArrayObject_Int_Novy();
                ArrayList ob = new ArrayList();
                int PocetRadek = ((NH_ArrayObject_Int)obj).PocetRadek;
                foreach (object o in ((NH_ArrayObject_Int)obj).Data)
                {
                    ob.Add(o);
                }
                n.Data = ob;
                n.PocetRadek = PocetRadek;
                obj = n;
            }
            else if (obj is DataTable && string.IsNullOrEmpty(((DataTable)obj).TableName))
            {
                ((DataTable)obj).TableName = "table1";
            }

            return obj;
        }

        /// <summary>
        /// Pomocna funkce pro nalezeni objektu v kanonicke verzi.
        /// </summary>
        /// <param name="obj">Vstupni objekt</param>
        /// <returns>Vraci hledany objekt</returns>
        private static object VratSpatnyObjekt(object obj)
        {
            // Reverses UpravSpatnyObjekt. Any string equal to "CHAR_16" or "CHAR_17", whatever its
            // source, becomes that one control character. An NH_ArrayObject_Int_Novy is copied
            // back into an NH_ArrayObject_Int whose array has the same items in the same order and
            // the same PocetRadek.
            if (obj is string)
            {
                if (obj.ToString() == "CHAR_16")
                {
                    char ch = Convert.ToChar(16);
                    obj = ch.ToString();
                }
                else if (obj.ToString() == "CHAR_17")
                {
                    char ch = Convert.ToChar(17);
                    obj = ch.ToString();
                }
            }
            else if (obj is NH_ArrayObject_Int_Novy)
            {
                NH_ArrayObject_Int n = new NH_ArrayObject_Int();
                ArrayList ol = ((NH_ArrayObject_Int_Novy)obj).Data;
                object[] ob = new object[ol.Count];
                int pocetradek = ((NH_ArrayObject_Int_Novy)obj).PocetRadek;
                for (int i = 0; i < ol.Count; i++)
                {
                    ob[i] = ol[i];
                }
                n.Data = ob;
                n.PocetRadek = pocetradek;
                obj = n;
            }
            return obj;
        }

        /// <summary>
        /// Vola metodu na serveru pomoci webove sluzby.
        /// </summary>
        /// <param name="Type">Dany typ, kde bude volani nalezato.</param>
        /// <param name="Method">Nazev zadane metody.</param>
        /// <param name="Parameters">Parametry, zadane metode.</param>
        /// <returns>Navratova hodnota volane procedury, serializovana do retezce.</returns>
        public static object ByWSInvoke(Type Type, string Method, object[] Parameters, int PokusCislo, string IdAkce)
        {
            // Server-side entry for the web service. A new instance runs inner_Invoke with the
            // attempt number and action id sent by the client, so a retry with the same IdAkce
            // finds the result stored by the first attempt. A session id is passed only when
            // Session.IsClient is true, otherwise null.
            var callProcedure = new CallProcedure();

            return callProcedure.inner_Invoke(Type, Method, Parameters, PokusCislo, IdAkce, Session.IsClient, Session.IsClient ? Session.Current.ID : null);
        }

        /// <summary>
        /// Vraci true pokud je vyjimka pro zadosti o autentizaci u proxy.
        /// </summary>
        public static bool JeToChyba407(Exception e)
        {
            bool vysledek = false;

            // A WebException found as InnerException takes precedence over the exception itself.
            // The result is true only when that WebException's message contains "407" and its
            // response has a Proxy-Authenticate header; any other exception gives false.
            System.Net.WebException webEx = null;
            if (e is System.Net.WebException)
                webEx = (System.Net.WebException)e;

            if (e.InnerException != null && e.InnerException is System.Net.WebException)
                webEx = (System.Net.WebException)e.InnerException;

            if (webEx != null && webEx.Message.IndexOf("407") != -1 && webEx.Response.Headers["Proxy-Authenticate"] != null)
                vysledek = true;

            return vysledek;
        }

        /// <summary>
        /// Name of a WCF endpoint that calls are forwarded to. Here it is null, which means the
        /// call runs in this process. Invoke and inner_Invoke forward only when the name is
        /// non-null and EndpointExist also finds it in server.config.
        /// </summary>
        virtual public string DifferentEndpoint
        {
            get
            {
                return null;
            }
        }

        static public object Invoke(Type _typ, string metoda, params object[] _params)
        {
            // The assembly-resolve and unhandled-exception hooks are installed before any call is
            // made; inner_Invoke installs them again on its side.
            CYVETO.Sys.HookAssembly.HookAssemblyResolve();
            CYVETO.Sys.Data.CYVETOUnhandledException.HandleUnhandledExceptions();

            // Attempts start at 1 and the loop runs while the number stays below PocetPokusu, so
            // the remote path is tried at most four times. IdAkce is one new GUID shared by every
            // attempt, which lets the server recognise a repeat.
            int PokusCislo = 1;
            string IdAkce = Guid.NewGuid().ToString();
            int PocetPokusu = 5;
            CallProcedure da = null;
            object o;
            


            // The remote path is taken only on a client where remoting is not disabled. Each
            // branch returns on success, so the code after the loop runs on a server, when
            // remoting is disabled, or when the loop ends without returning.
            if (Session.IsClient && !AvTrace.ZakazatRemoting)
            {
                while (PokusCislo < PocetPokusu)
                {
                    try
                    {
                        if (AvTrace.OneProxyWS)
                        {
                            CYVETO.Sys.CYVETOWebProxy.CYVETOOneProxyService ws = new CYVETO.Sys.CYVETOWebProxy.CYVETOOneProxyService();
                            string url = WebServicesUtils.VratAdresuWeServisu(ws);
                            ws.Url = url;
                            // Each non-null argument is serialized on its own. Null arguments stay
                            // null in sParams, and a null _params array is sent as null.
                            string[] sParams = null;
                            if (_params != null)
                            {
                                sParams = new string[_params.Length];
                                for (int i = 0; i < sParams.Length; i++)
                                {
                                    if (_params[i] != null)
                                    {
                                        sParams[i] = Obj2B64StringSave(_params[i]);
                                    }
                                }
                            }
                            return B64String2ObjSave(ws.WebInvoke(_typ.AssemblyQualifiedName, metoda, sParams, PokusCislo, IdAkce));
                        }
                        else if (AvTrace.OneProxyWCF)
                        {
                            // The WCF branch sends the whole argument array as one piece, with the
                            // client session id, and smerovani set to false so client.config is
                            // read.
                            return InvokeWcf(_typ, metoda, _params, PokusCislo, IdAkce, Session.Current.ID, "Ws2007Binding", Session.IsClient, false);
                        }
                        else
                        {
                            // The direct branch runs inner_Invoke on a new instance in this
                            // process, with the client's session id.
                            da = new CallProcedure();
                            return da.inner_Invoke(_typ, metoda, _params, PokusCislo, IdAkce, Session.IsClient, Session.IsClient ? Session.Current.ID : null);
                        }
                    }
                    catch (System.Reflection.TargetInvocationException iex)
                    {
                        // Reflection wraps errors from the invoked method. The inner exception is
                        // rethrown so callers see its original type, and its stack trace is saved
                        // first in PomocnaXBAP because throwing the exception object again resets
                        // it.
                        PomocnaXBAP.StackTraceFromProxy = iex.InnerException.StackTrace;
                        throw iex.InnerException;
                    }
                    catch (WebException webException)
                    {
                        //Chybu 407 (autentizace u proxy) neopakovat.
                        if (JeToChyba407(webException))
                            throw;

                        // A 407 proxy-authentication error has already been rethrown without a
                        // prompt. For other web errors the number is raised before the prompt, so
                        // the message shows the number of the next attempt: after the first
                        // failure it reads 2. Answering No rethrows the error; Yes repeats the
                        // call with the same IdAkce.
                        PokusCislo++;
                        string hlaska = string.Format("Při odesílání požadavku na server došlo k chybě. Přejete si akci opakovat? {0}\r\n", PokusCislo.ToString()) + webException;
                        if (CYVETO.Prizpusobeni.CYVETOAplication.MessageBox.Show(hlaska, "Dotaz", CYVETOMessageBoxButtons.YesNo, CYVETOMessageBoxIcon.Error) == CYVETODialogResult.No)
                        {

                            throw;
                        }
                        continue;
                    }
                }
            }

            try
            {
                // On the server side with WCF, two target types are bound to CallProcedure
                // subclasses that may forward calls. Once one of them is chosen, the call is
                // handled here and returns, so the IDifferentCallProcedure lookup below is
                // skipped.
                if (AvTrace.OneProxyWCF)
                {
                    //Pro StateServer.
                    if (_typ == typeof(CYVETO.Sys.innerStateServerSingl))
                    {
                        da = new CallProcedureStateServer();
                    }

                    //pro synchronizaci dat.
                    if (_typ == typeof(CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl))
                    {
                        da = new CYVETO.Sys.SynchroDat.CallProcedureSynchronizaceDat();
                    }

                    object result = null;
                    if (da != null && da.DifferentEndpoint != null)
                    {

                        // The forwarded call uses attempt number 666 and server.config.
                        // inner_Invoke skips its IDifferentCallProcedure lookup for 666, so a
                        // forwarded call is not forwarded again. Because 666 is above 1, the
                        // receiving inner_Invoke also first looks for a stored result under the
                        // same IdAkce. Without the endpoint, the method runs here on a new
                        // instance made with the type's public parameterless constructor.
                        if (EndpointExist(da.DifferentEndpoint))
                        {
                        System.Console.WriteLine(DateTime.Now.ToLongTimeString() + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3,Convert.ToChar("0")) + "WCF: Preposlani ze serveru na jiny server.");
                            //pokud klient nepredava, tim se rozumi, ze predava server
                            result=InvokeWcf(_typ, metoda, _params, 666, IdAkce, null, da.DifferentEndpoint, Session.IsClient, true);
                        }
                        else
                        {                            
                            result = _typ.InvokeMember(metoda, BindingFlags.InvokeMethod, null, Activator.CreateInstance(_typ), _params);
                        }
                        o = result;
                        return o;
                    }
                }

                // A target type that implements IDifferentCallProcedure is created once only to
                // get the CallProcedure that will run the call. If it returns null, or no type
                // matched above, a plain CallProcedure is used.
                if (_typ.GetInterface("IDifferentCallProcedure") != null)
                {
                    var procedureDifferent = (IDifferentCallProcedure)Activator.CreateInstance(_typ);
                    da = procedureDifferent.GetDifferentCallProcedure();
                }

                if (da == null)
                {
                    da = new CallProcedure();
                }

                o = da.inner_Invoke(_typ, metoda, _params, PokusCislo, IdAkce, Session.IsClient, Session.IsClient ? Session.Current.ID : null);
            }
            catch (System.Reflection.TargetInvocationException iex)
            {
                PomocnaXBAP.StackTraceFromProxy = iex.InnerException.StackTrace;
                throw iex.InnerException;
            }
            return o;
        }

        /// <summary>
        /// Int volani CallProceduru v BYTES
        /// </summary>
        static public int CounterStreamBytes
        {
            get
            {
                return counterStreamBytes;
            }
            set
            {
                // Every set, including the += in InvokeWcf, raises CounterChanged, even when the
                // value stays the same.
                counterStreamBytes = value;

                OnCounterChanged();
            }
        }
        /// <summary>
        /// Event volani CallProceduru CounterStreamBytes
        /// </summary>
        public static event System.EventHandler CounterChanged
        {
            add
            {
                // Lock-free add: the current delegate is read, combined with the new handler, and
                // stored only if no other thread replaced the field in between. Otherwise the loop
                // tries again with the newer value.
                System.EventHandler handler = counterChanged;
                System.EventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref counterChanged, value2, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                // Same compare-and-swap loop as add, using Delegate.Remove. Removing a handler
                // that is not subscribed leaves the list as it is.
                System.EventHandler handler = counterChanged;
                System.EventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref counterChanged, value2, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        public static void OnCounterChanged()
        {
            // Handlers get a null sender and null EventArgs, so they must read CounterStreamBytes
            // themselves.
            if (counterChanged != null)
            {
                counterChanged(null, null);
            }
        }



        public static object InvokeWcf(System.Type _typ, string metoda, object[] _params, int pokusCislo, string IdAkce, DBGuid sessionId, string endpointName, bool zavolanoZKlienta, bool smerovani)
        {

            // smerovani true means a server forwarding to another server, which reads
            // server.config. false means a client call, which reads client.config.
            string configGenerovaniCislString=smerovani?"server.config":"client.config";

            // ClientWcf is created by name from the WcfLibrary assembly at run time and gets the
            // endpoint name and the config file name as constructor arguments.
            object wcfInstance = System.Activator.CreateInstance("WcfLibrary", "WcfLibrary.ClientWcf", true, BindingFlags.CreateInstance, null, new object[] { endpointName, configGenerovaniCislString}, null, null, null).Unwrap();

            var p1 = _typ.AssemblyQualifiedName;
            var p2 = metoda;
            // All arguments are serialized as one object[]. A null sessionId, as used when
            // forwarding, becomes null text through Obj2B64String.
            var p3 = Obj2B64String(_params);
            var p4 = pokusCislo;
            var p5 = IdAkce;
            var p6 = Obj2B64String(sessionId);
            var p7 = zavolanoZKlienta;

            // The seven values are passed by position to ClientWcf.Invoke, so their order must
            // match that method's parameters.
            object[] ag = new object[] { p1, p2, p3, p4, p5, p6, p7 };

            Type t = wcfInstance.GetType();
            byte[] binBuffer = (byte[])t.InvokeMember("Invoke", BindingFlags.InvokeMethod, null, wcfInstance,
                ag);
            object result = null;
            

            // A null buffer leaves the result null. Bytes are counted only for calls made from the
            // client, so forwarding between servers does not change the counter.
            if (binBuffer != null)
            {
                if (zavolanoZKlienta)
                    CounterStreamBytes += binBuffer.Length;
                
                                using (MemoryStream inputStream = new MemoryStream(binBuffer))
                                {
                                    BinaryFormatter formatter = new BinaryFormatter();
                                    result = formatter.Deserialize(inputStream);
                                }

            }
            if (AvTrace.LogWcf)
            {
                DBString login = Session.Current.LoginName;
                if (!string.IsNullOrEmpty(login.ToString()))
                {
                    LogWcf wcfLog = new LogWcf(sessionId.ToString() + "_" + Session.Current.LoginName.Value.ToString().Replace('\\', '_'));
                    wcfLog.ClientLog(metoda, binBuffer == null ? -1 : binBuffer.Length, CounterStreamBytes, false);
                }
            }
            binBuffer = null;
            ag = null;
            t = null;
            wcfInstance = null;

            return result;
        }

        /// <summary>
        /// invoke WCF, kde specifikujeme parametry metoda a parametry
        /// </summary>
        /// <param name="assemblyName">string jmena assembly</param>
        /// <param name="classType">string jmena typu</param>
        /// <param name="methodName">string jmena metody</param>
        /// <param name="parameters">pole pararmetru do invoke</param>
        public static Object InvokeWcf(string assemblyName, string classType, string methodName, object[] parameters)
        {
            Object retVal = null;
            // The assembly file is looked up in the directory returned by Enviroment.GetAppPath.
            // The type is created by name and the method is invoked on that instance; its return
            // value is passed back as it is.
            string filename = System.IO.Path.Combine(Enviroment.GetAppPath(), assemblyName);
            System.Reflection.Assembly obj = System.Reflection.Assembly.LoadFrom(filename);
            Object instance = obj.CreateInstance(classType);
            Type type = instance.GetType();
            retVal = type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, instance, parameters);
            return retVal;
        }

        public static X509Certificate2 GetClientCertificate()
        {
            Object retVal = null;
            // The DLL is loaded by a relative name, so it is found relative to the process's
            // current directory. The method must be public and static and take no arguments; a
            // null result gives null, anything else is cast to X509Certificate2.
            System.Reflection.Assembly obj = System.Reflection.Assembly.LoadFrom("ServerClassWcf.dll");
            Type tp = obj.GetType("ServerClassWcf.ServerClass");
            System.Reflection.MethodInfo method = tp.GetMethod("GetClientCertificate", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            retVal = method.Invoke(null, null);
            if (retVal == null)
                return null;
            return (X509Certificate2)retVal;
        }

        public static Boolean EndpointExist(string endpointName)
        {
            Boolean retVal = false;
            // "server.config" is relative to the current directory, and a missing file gives
            // false. Endpoint names are compared exactly and with case, and the first match ends
            // the search.
            string fileName = "server.config";
            if (File.Exists(fileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);
                XmlNodeList itemList = doc.SelectNodes("/configuration/system.serviceModel/client/endpoint");

                if (itemList.Count > 0)
                {
                    foreach (XmlNode item in itemList)
                    {
                        if (item.Attributes["name"].Value.Equals(endpointName))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
                
            }
            return retVal;
        }

        public static Boolean PouzitStateServer
        {
            get
            {
                Boolean retVal = false;
                // Reads the appSettings entry with key "stateserver"; the first such entry
                // decides. Boolean.Parse accepts "true" or "false" in any case and throws
                // FormatException for other text. A missing file or key gives false.
                string fileName = "server.config";
                if (File.Exists(fileName))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(fileName);
                    XmlNodeList itemList = doc.SelectNodes("/configuration/appSettings/add");

                    if (itemList.Count > 0)
                    {
                        foreach (XmlNode item in itemList)
                        {
                            if (item.Attributes["key"].Value.Equals("stateserver"))
                            {
                                retVal = Boolean.Parse(item.Attributes["value"].Value);
                                break;
                            }
                        }
                    }
                }
                return retVal;
            }
        }

        public object inner_Invoke(Type _typ, string metoda, object[] _params, int pokusCislo, string idAkce, bool zavolanoZKlienta, DBGuid sessionId)
        {
            // Only client calls in client-server mode that carry a session get a thread name. A
            // new GUID is set only when the thread has no name yet, because a thread's Name can be
            // set only once.
            if (zavolanoZKlienta && Enviroment.BezimClientServer && !sessionId.IsNull)
            {
                //Nastavi nazev klientovskeho vlaknu, ktereme dostanou z klienta.
                if (System.Threading.Thread.CurrentThread.Name == null)
                    System.Threading.Thread.CurrentThread.Name = Guid.NewGuid().ToString();
            }

            CYVETO.Sys.HookAssembly.HookAssemblyResolve();
            CYVETO.Sys.Data.CYVETOUnhandledException.HandleUnhandledExceptions();

            cActiveUsersStack.Initialize();
            object result = null;
            // An attempt number above 1 means the client is repeating idAkce. NepodporovanyResult
            // and the MetodaBylaZavolana marker both raise an exception; the marker means the
            // method started but no result was stored. Any other non-null value is returned
            // without running the method. A null value, either nothing stored or a stored null
            // result, runs the method again.
            if (pokusCislo > 1)
            {
                Console.WriteLine("Opakovany pozadavek");
                var unkResult = RetKolekce.Instance[idAkce];
                if (unkResult is NepodporovanyResult)
                {
                    throw new Exception("Opakované volání nemůže být provedeno, protože už na serveru proběhlo a výsledek nebylo možné uložit.");
                }
                else if (unkResult is MetodaBylaZavolana)
                {
                    throw new Exception("Opakované volání nemůže být provedeno, protože na serveru není uložen výsledek.");
                }
                else
                {
                    result = unkResult;
                }
            }
            if (result == null)
            {
                CallProcedure po = null;
                // Calls forwarded with 666 skip this lookup, so they run here instead of being
                // redirected once more.
                if (pokusCislo != 666 && _typ.GetInterface("IDifferentCallProcedure") != null)
                {
                    var procedureDifferent = (IDifferentCallProcedure)Activator.CreateInstance(_typ);
                    po = procedureDifferent.GetDifferentCallProcedure();
                }

                // With a redirect procedure under WCF, the call goes to its endpoint when
                // server.config lists it; otherwise it runs locally by reflection. Under remoting,
                // the redirect procedure's own inner_Invoke gets 666, zavolanoZKlienta false and
                // no session, so that nested call skips the thread naming and session clean-up.
                if (po != null)
                    if (AvTrace.OneProxyWCF)
                    {
                        if (po.DifferentEndpoint != null)
                            if (EndpointExist(po.DifferentEndpoint))
                            {
                                Console.WriteLine(DateTime.Now.ToLongTimeString() + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3, Convert.ToChar("0")) + "WCF: Preposlani ze serveru na jiny server.");
                                result = InvokeWcf(_typ, metoda, _params, 666, idAkce, null, po.DifferentEndpoint, zavolanoZKlienta, true);
                            }
                            else
                            {
                                result = _typ.InvokeMember(metoda, BindingFlags.InvokeMethod, null, Activator.CreateInstance(_typ), _params);
                            }
                    }
                    else
                    {
                        Console.WriteLine(DateTime.Now.ToLongTimeString() + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3, Convert.ToChar("0")) + "REMOTING: Preposlani ze serveru na jiny server.");
                        result = po.inner_Invoke(_typ, metoda, _params, 666, idAkce, false, null);

                    }
                else
                {
                    Console.WriteLine(DateTime.Now.ToLongTimeString() + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3, Convert.ToChar("0")));
                    Console.WriteLine(string.Format("Typ: {0}, metoda: {1}", _typ.ToString(), metoda));
                    // The marker is stored before the call. If the method throws, the entry keeps
                    // MetodaBylaZavolana, and a retry with the same idAkce fails with an exception
                    // instead of running the method a second time.
                    RetKolekce.Instance[idAkce] = new MetodaBylaZavolana();
                    result = _typ.InvokeMember(metoda, BindingFlags.InvokeMethod, null, Activator.CreateInstance(_typ), _params);
                    Console.WriteLine(DateTime.Now.ToLongTimeString() + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3, Convert.ToChar("0")));
                }
                // Each completed run overwrites the entry with the real result, null included.
                RetKolekce.Instance[idAkce] = result;


                // The counter grows only when the method was run or forwarded, not when a stored
                // result was reused.
                if (AvPerformanceCounterCategory.Pc_pocetInvoke != null)
                    AvPerformanceCounterCategory.Pc_pocetInvoke.Increment();
            }

            // Runs on the reuse path too. An exception from the invoked method skips it, because
            // no finally surrounds the call.
            if (zavolanoZKlienta && Enviroment.BezimClientServer && !sessionId.IsNull)
            {
                DBGuid zId = sessionId;
                //Odstranit dataprovider.
                CYVETODataProviderServerOnly.DisposeItExistsCYVETODataProviderInTransactionInCollectionAndThrowException(zId);
            }


            return result;
        }
    }

    /// <summary>
    /// Marker attribute for methods: one per method, not inherited, with no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class MethodSinglAttribute : System.Attribute
    {
        public MethodSinglAttribute() { }
    }


    /// <summary>
    /// ToString returns ServiceName, which is null until it is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class ContractWebServiceAttribute : System.Attribute
    {
        public string ServiceName { get; set; }
        public ContractWebServiceAttribute() { }
        public override string ToString()
        {
            return this.ServiceName;
        }
    }

    /// <summary>
    /// ToString returns Description, which is null until it is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class MethodWebServiceAttribute : System.Attribute
    {
        public string Description { get; set; }
        public MethodWebServiceAttribute() { }
        public override string ToString()
        {
            return this.Description;
        }
    }


    /// <summary>
    /// Tato trida zjednodusuje posilani objektu letajicich v CallProcedure a je schopna ulozit informace 
    /// o puvodnim objektu a spravne objekt vratit. Tento typ objektu posila pouze do CallProcedure.
    /// </summary>
    public class TridaJakoParametr
    {
        /// <summary>
        /// Holds three strings behind plain properties; the class itself does no conversion.
        /// </summary>
        private string vyslednyTyp;
        private string fakeTyp;
        private string data;
        public TridaJakoParametr()
        {

        }

        /// <summary>
        /// Vysledny typ po dovololani zpet na klienta.
        /// </summary>
        public string VyslednyTyp
        {
            get
            {
                return vyslednyTyp;
            }
            set
            {
                vyslednyTyp = value;
            }
        }

        /// <summary>
        /// Typ po prechodu pres server. V prostoru serveru nebude existovat prostor teto tridy.
        /// </summary>
        public string FakeTyp
        {
            get
            {
                return fakeTyp;
            }
            set
            {
                fakeTyp = value;
            }
        }

        /// <summary>
        /// Namapovana data puvodni tridy.
        /// </summary>
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
    }

    /// <summary>
    /// Envelope: AssemblyQualifiedName names the type of the payload, SerializeString holds the
    /// payload as Base64 text, and arrayList carries extra data from ISerializace.GetObjectData.
    /// </summary>
    [Serializable()]
    public class SerializovanyObjekt
    {
        public string AssemblyQualifiedName;
        public string SerializeString;
        public ArrayList arrayList;
    }

    /// <summary>
    /// Stores a Hashtable as two parallel lists: item i of key pairs with item i of value.
    /// </summary>
    public class HashSerialize
    {
        public ArrayList key;
        public ArrayList value;

        public void NactiHashTable(Hashtable hash)
        {
            // Replaces both lists on every call. The order of the items follows the Hashtable's
            // enumeration order, which is not the insertion order.
            key = new ArrayList();
            value = new ArrayList();
            foreach (object k in hash.Keys)
            {
                key.Add(k);
                value.Add(hash[k]);
            }
        }

        public Hashtable VratHashTable()
        {
            // Needs both lists filled and of equal length. Hashtable.Add throws on a duplicate or
            // null key.
            Hashtable hash = new Hashtable();
            for (int i = 0; i < key.Count; i++)
            {
                hash.Add(key[i], value[i]);
            }
            return hash;
        }
    }

    /// <summary>
    /// Holds the marker string that UpravSpatnyObjekt puts in place of a control character.
    /// </summary>
    public class SpatnyObjekt
    {
        public object hodnota;
    }

    /// <summary>
    /// List-based form of NH_ArrayObject_Int; UpravSpatnyObjekt and VratSpatnyObjekt copy Data and
    /// PocetRadek between the two forms.
    /// </summary>
    [Serializable()]
    public class NH_ArrayObject_Int_Novy
    {
        public ArrayList Data;

        public int PocetRadek;
    }

    /// <summary>
    /// Invoke chooses this class for innerStateServerSingl under WCF. Its endpoint name causes
    /// forwarding when server.config lists a client endpoint "StateServerEndPoint", and
    /// GetDifferentCallProcedure returns the instance itself, so it also serves as its own redirect
    /// procedure.
    /// </summary>
    [Serializable()]
    [ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.AlwaysServer)]
    public class CallProcedureStateServer : CallProcedure, IDifferentCallProcedure
    {
        override public string DifferentEndpoint
        {
            get
            {
                return "StateServerEndPoint";
            }
        }

        public CallProcedure GetDifferentCallProcedure()
        {
            return this;
        }
    }
}
