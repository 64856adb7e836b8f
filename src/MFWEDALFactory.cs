/*
 * Maps a DALClassList value to a new data-access object that shares the factory's DataLib. Each
 * call builds a fresh instance, so the DALBase column cache is not shared between calls. The
 * result is typed object, and the caller casts it to the class it asked for.
 */
using Bralerio.AppServices.DataAccess.DAL.VMGold.MFWE;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DALFactory.VMGold.MFWE
{
    public enum DALClassList
    {
        OnlineTransactionDAL,
        OnlineTransactionNSEDAL,
        MFIClientLimitUploadDAL
    }

    /// <summary>
    /// Creates the data-access class that a DALClassList value names, built with the DataLib.
    /// </summary>
    public class MFWEDALFactory
    {
        private DataLib dataLibrary = null;

        public MFWEDALFactory(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        public object GetDALObject(DALClassList dalClassList)
        {
            switch (dalClassList)
            {
                case DALClassList.OnlineTransactionNSEDAL:
                    return new OnlineTransactionNSEDAL(dataLibrary);
                case DALClassList.MFIClientLimitUploadDAL:
                    return new MFIClientLimitUploadDAL(dataLibrary);
                // OnlineTransactionDAL itself, and any integer cast to the enum that names no
                // member, land here.
                default:
                    return new OnlineTransactionDAL(dataLibrary);
            }
        }
    }
}
