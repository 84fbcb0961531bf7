/*
 * Carries a zombie count and a human count as decimals in a data contract that a data contract
 * serializer can exchange.
 */
using System.Runtime.Serialization;

namespace SharedData 
{
	[DataContract(Namespace="http://contracts.example/zombies", Name="ZombiePopulationPayload")]
	public class ZombiePopulationPayload
	{
		private decimal zombie;
		private decimal human;
		/// <summary>
		/// Only the two properties are data members, so the backing fields are read and written
		/// through them.
		/// </summary>
		[DataMember]
		public decimal Zombies
		{
			get { return zombie;}
			set { zombie = value;}
		}

		[DataMember]
		public decimal Humans
		{
			get { return human;}
			set { human = value;}
		}




	}
}
