/*
 * Declares the query calls a service provider client must offer: driver, vehicle, plate, person,
 * article, boat and gun lookups, plus a test call. Every lookup takes guid and pwd first and
 * returns nothing, so results cannot come back through these methods; only RunQueryTest returns a
 * value.
 */
namespace org.fentetix.client.common
{
  public interface IRemoteQuery
  {
    // call interface to Service Provider
    void RunQuery(string guid, string pwd, string oln, string purposeCode, string state);
    void RunOlnQuery(string guid, string pwd, string oln, string purposeCode, string state);
    void RunOlnQuery(string guid, string pwd, string oln, string purposeCode, string state, bool isTranscript);
    /// <summary>
    /// Here state comes before purposeCode, the reverse of the other lookups; both are strings, so
    /// swapping them still compiles.
    /// </summary>
    void RunVinQuery(string guid, string pwd, string vin, string state, string purposeCode);
    void RunPlateQuery(
      string guid,
      string pwd,
      string licensePlate,
      string expirationYear,
      string carType,
      string state,
      string purposeCode);
    void RunPersonQuery(
      string guid,
      string pwd,
      string lastName,
      string firstName,
      string middleName,
      string dobYear,
      string dobMonth,
      string dobDay,
      string sex,
      string race,
      string state,
      string purposeCode);
  void RunPersonQuery(
      string guid,
      string pwd,
      string lastName,
      string firstName,
      string middleName,
      string dobYear,
      string dobMonth,
      string dobDay,
      string sex,
      string race,
      string state,
      string purposeCode,
      bool isTranscript);
    /// <summary>
    /// Article, boat and gun lookups take no purposeCode, and article and gun lookups take no state
    /// either.
    /// </summary>
    void RunArticleQuery(
      string guid,
      string pwd,
      string articleType,
      string serialNumber,
      string oan);
    void RunBoatQuery(
      string guid,
      string pwd,
      string registration,
      string boatHullNumber,
      string oan,
      string state);
    void RunGunQuery(
      string guid,
      string pwd,
      string serialNumber,
      string manufacturer,
      string caliber);

    //test method
    string RunQueryTest();
  }
}
