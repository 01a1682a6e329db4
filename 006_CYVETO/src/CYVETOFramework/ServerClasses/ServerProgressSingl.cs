using System;
using System.Collections.Generic;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.CYVETOFramework.ServerClasses
{
    /// <summary>
    /// Evidence průběhů operací na serveru podle id přenosu.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    public class ServerProgressSingl : cBaseForSingl
    {
        private static readonly Dictionary<Guid, IProgress> prubehy = new Dictionary<Guid, IProgress>();

        public ServerProgressSingl()
        {
        }

        /// <summary>
        /// Založí nový průběh pro přenos.
        /// </summary>
        [MethodSingl]
        public IProgress ZalozServerProgress(Guid prenos_id)
        {
            return ZalozServerProgress(prenos_id, new ServerProgress(prenos_id));
        }

        /// <summary>
        /// Zaeviduje daný průběh pro přenos.
        /// </summary>
        [MethodSingl]
        public IProgress ZalozServerProgress(Guid prenos_id, IProgress progress)
        {
            lock (prubehy)
            {
                prubehy[prenos_id] = progress;
            }
            return progress;
        }

        /// <summary>
        /// Vrátí průběh přenosu; null, když není založen.
        /// </summary>
        [MethodSingl]
        public IProgress VratServerProgress(Guid prenos_id)
        {
            lock (prubehy)
            {
                IProgress progress;
                prubehy.TryGetValue(prenos_id, out progress);
                return progress;
            }
        }

        /// <summary>
        /// Zruší průběh přenosu.
        /// </summary>
        [MethodSingl]
        public void VyhodServerProgress(Guid prenos_id)
        {
            lock (prubehy)
            {
                prubehy.Remove(prenos_id);
            }
        }
    }
}
