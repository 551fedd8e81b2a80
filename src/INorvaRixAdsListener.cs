/// <summary>
/// Receives ad lifecycle notifications: loaded, failed to load, and closed.
/// </summary>
public interface INorvaRixAdsListener{

    void onLoad();
    void onFail();
    void onClose();
}
