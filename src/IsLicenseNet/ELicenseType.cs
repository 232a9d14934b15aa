namespace IsLicenseNet
{
    /// <summary>
    /// License type of the key engine. Each value is the character code that starts a key and
    /// equals the value of the same type in QlmLicenseLib.ELicenseType, which QlmLicense casts to
    /// this type.
    /// </summary>
    public enum ELicenseType
    {
        Undefined = 0,
        PermanentGeneric = 'G',
        EvaluationGeneric = 'E',
        PermanentActivation = 'A',
        TrialActivation = 'B',
        SubscriptionActivation = 'F',
        PermanentComputerName = 'C',
        EvaluationComputerName = 'D',
        PermanentComputerKey = 'U',
        TrialComputerKey = 'V',
        SubscriptionComputerKey = 'J',
        PermanentFloatingActivation = 'K',
        TrialFloatingActivation = 'L',
        SubscriptionFloatingActivation = 'M',
        PermanentFloatingComputerKey = 'N',
        TrialFloatingComputerKey = 'P',
        SubscriptionFloatingComputerKey = 'Q',
        PermanentCloudActivation = 'R',
        TrialCloudActivation = 'S',
        SubscriptionCloudActivation = 'T',
        PermanentCloudComputerKey = 'W',
        TrialCloudComputerKey = 'X',
        SubscriptionCloudComputerKey = 'Y'
    }
}
