/*
 * Enumerations for the AdColony wrapper: zone types carry explicit values 0 to 2. The demographic
 * metadata, in-app-purchase engagement and orientation enums number their members from 0 in
 * declaration order, so Unknown is each metadata enum's default.
 */
namespace AdColony
{
	/// <summary>
	/// An enum for specifying different zone types.
	/// </summary>
	public enum AdZoneType
	{
		AdColonyZoneTypeInterstitial = 0,
		AdColonyZoneTypeBanner = 1,
		AdColonyZoneTypeNative = 2
	}
	public enum AdMetadataGenderType
	{
		Unknown,
		Male,
		Female,
	}
	public enum AdMetadataMaritalStatusType
	{
		Unknown,
		Single,
		Married
	}
	public enum AdMetadataEducationLevelType
	{
		Unknown,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree 
	}
	public enum AdsIAPEngagementType
	{
		AdColonyIAPEngagementEndCard,
		AdColonyIAPEngagementOverlay
	}
	public enum AdOrientationType 
	{
		AdColonyOrientationPortrait,
		AdColonyOrientationLandscape,
		AdColonyOrientationAll
	};
}
