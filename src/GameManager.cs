public class GameManager {

	// Sound off for the whole game; the menu's sound button flips it.
	public static bool bMute = false;
}
