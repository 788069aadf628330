/*
 * Runs a caller's block against a service of type T, either through a WCF channel built from a
 * named endpoint configuration or through a local class created by reflection, as the
 * EnvironmentDTO's MustUseRemoteBiz flag selects. NowInClient is stamped on the DTO before either
 * path runs.
 */
using System;
using CysaNor.DTO;
using System.ServiceModel;
using CysaNor.Constants;

namespace CysaNor.Biz
{
    public static class BizProxy<T>
    {
        /// <summary>
        /// There is one of these per closed T; it holds the current remote factory while the block
        /// runs and is reset to null afterwards.
        /// </summary>
        public static ChannelFactory<T> channelFactory;

        public static void Use(EnvironmentDTO pEnvironmentDTO, UseServiceDelegate<T> pCodeBlock)
        {
            pEnvironmentDTO.NowInClient = DateTime.Now;

            if (pEnvironmentDTO.MustUseRemoteBiz)
            {
                ChannelFactory<T> localFactory = new ChannelFactory<T>(pEnvironmentDTO.NmRemoteBizAppConfigKey);
                channelFactory = localFactory;

                IClientChannel proxy = (IClientChannel)localFactory.CreateChannel();
                // success turns true only after both the block and Close return, so an exception
                // from either one leaves it false and the finally aborts the channel.
                bool success = false;
                try
                {
                    pCodeBlock((T)proxy);
                    proxy.Close();
                    success = true;
                }
                finally
                {
                    //Free resources in case the connection is Aborted - Leaking processes
                    if (!success)
                    {
                        proxy.Abort();
                    }

                    proxy = null;
                    channelFactory = null;
                }
            }
            else
            {
                // If the name can't be resolved, Type.GetType returns null and CreateInstance
                // throws; the created object must implement both IBizTemplate and T.
                Type classType = Type.GetType(pEnvironmentDTO.NmLocalBizClass);

                IBizTemplate serviceOperation = (IBizTemplate)Activator.CreateInstance(classType);
                try
                {
                    pCodeBlock((T)serviceOperation);
                }
                finally
                {
                    serviceOperation = null;
                }
            }
        }
    }

    public delegate void UseServiceDelegate<T>(T proxy);
}
