/// <summary>
/// Supported languages, en 0 and ru 1, so size is 2.
/// </summary>
public enum languages {
	en,
	ru,

	size
};
