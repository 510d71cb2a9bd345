/*
 * Lists the activity categories a query result can carry, with explicit values from 0 to 17 so
 * stored or transmitted numbers stay fixed.
 */
namespace org.fentetix.client.query
{
    public enum QueryActivityType
	{
		Unknown = 0,
		AbandonedVehicle = 1,
		ConcealedWeaponPermit = 2,
		DeportedFelon = 3,
		DriversLicense = 4,
		MissingPerson = 5,
		Parole = 6,
		RestrainingOrder = 7,
		SexualOffender = 8,
		StolenVehicle = 9,
		VehicleRegistration = 10,
		ViolentGang_TerroristOrganization = 11,
		WantedVehicle = 12,
		Warrant = 13,
        StolenLicensePlate = 14,
        NCIC = 15,
        Image = 16,
        Other = 17
	}
}
