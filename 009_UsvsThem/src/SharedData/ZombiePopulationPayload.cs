/*
 * Holds zombie and human counts that the app deserializes from raw push notification bodies.
 */
using System.Runtime.Serialization;

namespace SharedData
{
    /// <summary>
    /// Namespace and Name must match the incoming XML for deserialization to succeed.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/zombies", Name = "ZombiePopulationPayload")]
    public class ZombiePopulationPayload
    {
        [DataMember]
        public decimal Zombies { get; set; }

        [DataMember]
        public decimal Humans { get; set; }
    }
}
