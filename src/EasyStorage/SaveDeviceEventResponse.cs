/*
 * Three possible responses to a save device event: nothing, prompt, force.
 */
namespace EasyStorage
{
    public enum SaveDeviceEventResponse
    {
        Nothing,
        Prompt,
        Force
    }
}
