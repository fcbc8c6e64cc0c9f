using UnityEngine;

public class StockCarProperties : MonoBehaviour {
	public string carID;
	public int price;
	public int requiredLevel;
	public int electricLevel;

	public string stockTireSizeID, stockTireType, stockRimID, stockBuildType;
	public float stockTorque, stockTopSpeed, stockHandling, stockGearDelay;
	public int stockEngineLevel, stockTransmissionLevel, stockGearboxLevel, stockNosLevel, stockTurbochargerLevel, stockSuperchargerLevel;
	public int stockSteeringLevel, stockTireLevel, stockSuspensionLevel, stockBrakeLevel, stockECULevel, stockFuelTankLevel;
	public Color stockColor, stockRimColor, stockWindowColor, stockCaliperColor, stockFrontLightColor, stockRearLightColor;
	public float stockRimMetallic, stockRimSoftness;
	public float stockWeight, stockSuspensionHeight, stockCamber, stockCarAttraction, stockCarViewDistance;
	public float stockLevelPointMultiplier;

	// Filled by the car shop from the stock levels, for the menu's bars.
	public float stockAccelerationMenu, stockTopSpeedMenu, stockHandlingMenu;
}
