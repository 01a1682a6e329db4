/*
 * Forwards three static calls to AkceptTestUtilsSingl: reading an agenda detail by id, adding a
 * detail and removing one by id. AvTrace.OnlyOneProxy is read on every call. When it is set, the
 * call goes through CallProcedure.Invoke; otherwise it is a direct call on a fresh instance.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
   public class AkceptTestUtilsSingl_Proxy
   {
       public static cSVTestProtokolDetail GetTestAgenda(DBGuid sId)
       {
           if (AvTrace.OnlyOneProxy)
           {
               // The target method is named by a string, and its argument goes in an object array.
               // The result comes back as object and is cast to cSVTestProtokolDetail.
               return (cSVTestProtokolDetail)CallProcedure.Invoke(typeof(AkceptTestUtilsSingl), "GetTestAgenda", new object[] { sId });
           }
           else
           {
               // Each call builds its own instance, so nothing stored in that instance's fields
               // reaches the next call.
               AkceptTestUtilsSingl tmp = new AkceptTestUtilsSingl();
               return (cSVTestProtokolDetail)tmp.GetTestAgenda(sId);
           }
       }
       public static cSVTestProtokolDetail AddRuningAgendaTest(cSVTestProtokolDetail testAgendaProtokolDetail)
       {
           if (AvTrace.OnlyOneProxy)
           {
               return (cSVTestProtokolDetail)CallProcedure.Invoke(typeof(AkceptTestUtilsSingl), "AddRuningAgendaTest", new object[] { testAgendaProtokolDetail });
           }
           else
           {
               AkceptTestUtilsSingl tmp = new AkceptTestUtilsSingl();
               return (cSVTestProtokolDetail)tmp.AddRuningAgendaTest(testAgendaProtokolDetail);
           }
       }
       public static void RemoveFinishedAgendaTest(DBGuid sId)
       {
           if (AvTrace.OnlyOneProxy)
           {
               CallProcedure.Invoke(typeof(AkceptTestUtilsSingl), "RemoveFinishedAgendaTest", new object[] { sId });
           }
           else
           {
               AkceptTestUtilsSingl tmp = new AkceptTestUtilsSingl();
               tmp.RemoveFinishedAgendaTest(sId);
           }
       }
   }
}
