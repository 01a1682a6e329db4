/*
 * Lays out a from/to lookup pair inside a 600×21 container. The container is always resized, but
 * the pair is resized only when ciselnikOd allows it. The from-box is 200 wide with its label
 * shown, 150 without; the to-box is always 200. Both display widths are 150.
 */
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.CiselnikyWhere {
	public class Utility {

		public Utility(){
		}

        public static void NastavVelikost(AvUserControl ciselnikWhere, AvCiselnik ciselnikOd, AvCiselnik ciselnikDo) {
            ciselnikWhere.Size = new System.Drawing.Size(600, 21);
            if (ciselnikOd.PrizpusobovatVelikost) {
                if (ciselnikOd.PopisekVisible) {
                    ciselnikOd.Size = new System.Drawing.Size(200, 20);
                } else {
                    ciselnikOd.Size = new System.Drawing.Size(150, 20);
                }
                ciselnikDo.Size = new System.Drawing.Size(200, 20);
				ciselnikDo.DisplayWidth = 150;
				ciselnikOd.DisplayWidth = 150;
			}
		}
	}
}
