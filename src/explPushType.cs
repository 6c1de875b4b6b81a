/// <summary>
/// Explosion push directions, numbered explicitly from outside 0 to forwardEvenForce 6.
/// </summary>
public enum explPushType {
	outside = 0,
	inside = 1,
	up = 2,
	down = 3,
	forward = 4,
	back = 5,
	forwardEvenForce = 6
};
