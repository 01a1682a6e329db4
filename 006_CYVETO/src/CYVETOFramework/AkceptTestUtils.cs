/*
 * Records timing results of acceptance test runs, keyed by session ID. StartTestAgenda stamps a
 * protocol detail with the server time and registers it with AkceptTestUtilsSingl_Proxy.
 * SetAkceptTestResult and EndTestAgenda later find it by the same session ID, measure the elapsed
 * time and rate it against lower and upper bounds read from the data store. UnloadTestAgenda
 * removes the registration, so the calls for one session run in the order start, results, end,
 * unload. SetAkceptTestSestavaResult saves a rated result without a registered agenda, and the
 * nested TestMethod attribute labels test methods.
 */
using System;
using System.Net.Sockets;


using System.Data;
using System.Management;
using Microsoft.Win32;



namespace CYVETO.CYVETOFramework
{
    public class AkceptTestUtils
    {
        public AkceptTestUtils()
        {
        }


        /// <summary>
        /// Used to indetify test agenda sessions
        /// </summary>
        /// <param name="sId">Agenda session ID</param>
        /// <param name="cSVTestProtokol_id">ID of the test protocol</param>
        /// <param name="cSVDefiniceTestAkce_id">ID of current agenda test definition</param>
        public static cSVTestProtokolDetail StartTestAgenda(DBGuid sId, DBGuid cSVTestProtokol_id, DBGuid cSVDefiniceTestAkce_id)
        {
            // Start and end stamps both come from Enviroment.ServerInfo.Now, so the measured
            // duration is taken on one clock.
            DateTime time = Enviroment.ServerInfo.Now;
            cSVTestProtokolDetail testAgenda = new cSVTestProtokolDetail(sId);
            testAgenda.CSVTestProtokol_id = cSVTestProtokol_id;
            testAgenda.CSVDefiniceTestAkce_id = cSVDefiniceTestAkce_id;
            testAgenda.TrvaniOd = (DBDateTime)time;
            // Registers the agenda under its session so that GetTestAgenda in the other methods
            // and IsTestRunning can find it; the returned object is what the caller later hands
            // back to EndTestAgenda.
            AkceptTestUtilsSingl_Proxy.AddRuningAgendaTest(testAgenda);
            return testAgenda;
        }

        /// <summary>
        /// Used to indetify test agenda sessions
        /// </summary>
        /// <param name="sId">Agenda session ID</param>
        /// <param name="testAgendaProtokolDetail">cSVTestProtokolDetail object with results</param>
        public static void EndTestAgenda(DBGuid sId, cSVTestProtokolDetail testAgendaProtokolDetail, string cSVDefiniceTestAkce_id)
        {
            DateTime time = Enviroment.ServerInfo.Now;
            cSVTestProtokolDetail testAgenda = AkceptTestUtilsSingl_Proxy.GetTestAgenda(sId);

            DateTime start = testAgenda.TrvaniOd.ToDateTime();
            TimeSpan timeSpan = time - testAgenda.TrvaniOd.ToDateTime();
            // The duration is built by adding the elapsed seconds to DateTime.MinValue and
            // printing only the time-of-day parts, so 3725.5 seconds gives "01:02:05.50" and a run
            // longer than a day loses its whole days.
            string durateTime = DateTime.MinValue.AddSeconds((time - start).TotalSeconds).ToString("HH':'mm':'ss'.'ff");

            // The bounds come from the first row of the cSVDefiniceTestAkce record, so an empty
            // table makes Rows[0] throw; a DBNull bound becomes 0, which makes nastavHodnoceni
            // return 0.
            DataTable testBorders = CYVETODataCommunication.GetDataTableFromDataStore("cSVDefiniceTestAkce", sId, cSVDefiniceTestAkce_id.ToString());
            int intervalOd = (testBorders.Rows[0]["intervalOd"] == DBNull.Value ? 0 : (int)testBorders.Rows[0]["intervalOd"]);
            int intervalDo = (testBorders.Rows[0]["intervalDo"] == DBNull.Value ? 0 : (int)testBorders.Rows[0]["intervalDo"]);

            // End time, duration and rating are written onto the caller's object only when it
            // belongs to the registered session; nothing is saved here, so the caller must persist
            // the object.
            if (testAgendaProtokolDetail.SessionId == testAgenda.SessionId)
            {
                testAgendaProtokolDetail.TrvaniDo = (DBDateTime)time;
                testAgendaProtokolDetail.Trvani = (DBString)durateTime;
                testAgendaProtokolDetail.Hodnoceni = nastavHodnoceni(timeSpan, intervalOd, intervalDo);
            }
            else {
                throw new Exception("Zadna agenda neodpovida session Id v seznamu testovanych agend.");
            }
        }

        public static void UnloadTestAgenda(DBGuid sId)
        {
            // Drops the registration made by StartTestAgenda; call it after EndTestAgenda, which
            // still needs the registered start time.
            AkceptTestUtilsSingl_Proxy.RemoveFinishedAgendaTest(sId);
        }


        /// <summary>
        /// Adds one action result to the running agenda. It copies the protocol and definition IDs
        /// from the registered agenda, measures from zacatek to the server's current time, rates
        /// the duration against the cSVAgendaAkce bounds and saves through ClientSave.
        /// </summary>
        public static cSVTestProtokolDetail SetAkceptTestResult(DBGuid sId, DBGuid cSVTestAkce_id, DBGuid cSVAgendaAkce_id, DBString popis,
            DBString poznamka, DBBool vysledek, DBInt rozsahDat, DateTime zacatek)
        {
            DateTime time = Enviroment.ServerInfo.Now;
            cSVTestProtokolDetail testAgenda = AkceptTestUtilsSingl_Proxy.GetTestAgenda(sId);
            cSVTestProtokolDetail testResult = null;
            // The bounds are read before the agenda check, so the data store lookup happens even
            // when the method then throws for a missing agenda.
            DataTable testBorders = CYVETODataCommunication.GetDataTableFromDataStore("cSVAgendaAkce", sId, cSVAgendaAkce_id.ToString());
            int intervalOd = (testBorders.Rows[0]["intervalOd"] == DBNull.Value ? 0 : (int)testBorders.Rows[0]["intervalOd"]);
            int intervalDo = (testBorders.Rows[0]["intervalDo"] == DBNull.Value ? 0 : (int)testBorders.Rows[0]["intervalDo"]);
            TimeSpan timeSpan1 = (time - zacatek);
            string durateTime = DateTime.MinValue.AddSeconds((time - zacatek).TotalSeconds).ToString("HH':'mm':'ss'.'ff");

            if (testAgenda != null){
                testResult = new cSVTestProtokolDetail(sId);
                testResult.CSVTestProtokol_id = testAgenda.CSVTestProtokol_id;
                testResult.CSVDefiniceTestAkce_id = testAgenda.CSVDefiniceTestAkce_id;
                testResult.CSVTestAkce_id = cSVTestAkce_id;
                testResult.Vysledek = vysledek;
                testResult.PopisAkce = popis;
                testResult.Poznamka = poznamka;
                testResult.RozsahDat = rozsahDat;
                testResult.TrvaniOd = (DBDateTime)zacatek;
                testResult.TrvaniDo = (DBDateTime)time;
                testResult.Trvani = (DBString)durateTime;
                testResult.Hodnoceni = nastavHodnoceni(timeSpan1, intervalOd, intervalDo);
                testResult.ClientSave();
            } else {
                throw new Exception("Zadna agenda neodpovida session Id v seznamu testovanych agend.");
            }
            return testResult;
        }

        /// <summary>
        /// Saves a rated result directly under the given protocol, without needing a registered
        /// agenda; the bounds come from the cSVDefiniceTestAkce record. If either ID is null,
        /// nothing is saved and null is returned, though the bounds lookup has already run.
        /// </summary>
        public static cSVTestProtokolDetail SetAkceptTestSestavaResult(DBGuid sId, string cSVDefiniceTestAkce_id, DBString popis, DBString poznamka, DBBool vysledek, DBInt rozsahDat, DateTime zacatek, DBGuid cSVTestProtokol_id) {
            DateTime time = Enviroment.ServerInfo.Now;
            DataTable testBorders = CYVETODataCommunication.GetDataTableFromDataStore("cSVDefiniceTestAkce", sId, cSVDefiniceTestAkce_id);
            cSVTestProtokolDetail testResult = null;

            int intervalOd = (testBorders.Rows[0]["intervalOd"] == DBNull.Value ? 0 : (int)testBorders.Rows[0]["intervalOd"]);
            int intervalDo = (testBorders.Rows[0]["intervalDo"] == DBNull.Value ? 0 : (int)testBorders.Rows[0]["intervalDo"]);
            TimeSpan timeSpan1 = (time - zacatek);
            string durateTime = DateTime.MinValue.AddSeconds((time - zacatek).TotalSeconds).ToString("HH':'mm':'ss'.'ff");

            if (cSVTestProtokol_id != null && cSVDefiniceTestAkce_id != null) {
                testResult = new cSVTestProtokolDetail(sId);
                testResult.CSVTestProtokol_id = cSVTestProtokol_id;
                testResult.CSVDefiniceTestAkce_id = cSVDefiniceTestAkce_id;
                testResult.Vysledek = vysledek;
                testResult.PopisAkce = popis;
                testResult.Poznamka = poznamka;
                testResult.RozsahDat = rozsahDat;
                testResult.TrvaniOd = (DBDateTime)zacatek;
                testResult.TrvaniDo = (DBDateTime)time;
                testResult.Trvani = (DBString)durateTime;
                testResult.Hodnoceni = nastavHodnoceni(timeSpan1, intervalOd, intervalDo);
                testResult.ClientSave();
            }
            return testResult;
        }

        /// <summary>
        /// Ratings are 0 when either bound is not positive, 1 below intervalOd, 2 inside the
        /// inclusive range and 3 above intervalDo. With 10 and 30, a duration of 9 s gives 1, 10 s
        /// or 30.9 s (truncated to 30) gives 2, and 31 s gives 3. The later assignments win, so
        /// with reversed bounds 30 and 10 a 20 s run ends as 3.
        /// </summary>
        private static int nastavHodnoceni(TimeSpan trvani, int intervalOd, int intervalDo) {
            int trv = 0;

            
            if (intervalOd > 0 && intervalDo > 0)
            {
                int hodnota = (int)trvani.TotalSeconds;
                trv = (hodnota < intervalOd) ? 1 : trv;
                trv = (hodnota >= intervalOd && hodnota <= intervalDo) ? 2 : trv;
                trv = (hodnota > intervalDo) ? 3 : trv;
            }
            return trv;
        }

        /// <summary>
        /// True exactly while the proxy still returns a registered agenda for the session.
        /// </summary>
        public static bool IsTestRunning(DBGuid sId) {
            cSVTestProtokolDetail agenda= AkceptTestUtilsSingl_Proxy.GetTestAgenda(sId);
            if (agenda != null)
            {
                return true;
            }
            else {
                return false;
            }
        }


        /// <summary>
        /// Can be put on a method several times, each time carrying one label that is read back
        /// through TestLabel.
        /// </summary>
        [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
        public class TestMethod : System.Attribute
        {
            private string testLabel;

            public string TestLabel
            {
                get { return this.testLabel; }
            }
            public TestMethod(string testLabel)
            {
                this.testLabel = testLabel;
            }
        }
    }
}
