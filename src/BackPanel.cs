// The panel the Garage opens on when a race scene goes back to it.
public enum BackPanel
{
	Normal,
	Cars,
	NextCar,
	CarUP,
	Gift
}
