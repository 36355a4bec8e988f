/*
 * Serializable pool of GDPRButton instances that GDPRWindow takes its buttons from.
 */
using System;
using CalsaLio.Development;

namespace CalsaLio.GDPR.API
{
    [Serializable]
    public class GDPRButtonsSpawner : MonoPool<GDPRButton>
    {
        
    }
}
