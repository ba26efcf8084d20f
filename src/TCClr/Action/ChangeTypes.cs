/*
 * Enumerations naming the kinds of change, one per area of a project: context, environment, guide
 * bars, production, simulation environment, tricot bars and yarns.
 */
namespace TCClr.Action
{
    public enum ContextChangeType
    {
        BarSelect
    }

    public enum EnvChangeType
    {
        CourseChange,
        WPIChange,
        CPCChange,
        WidthChange
    }

    public enum GuideChangeType
    {
        CountChange
    }

    public enum ProductionChangeType
    {
        FabricInfoChange,
        MachineInfoChange,
        PaymentInfoChange
    }

    /// <summary>
    /// This enum is separate from EnvChangeType even though both have WidthChange and CPCChange, so
    /// a value of one cannot stand for the other without a cast.
    /// </summary>
    public enum ASimEnvChangeType
    {
        ZoomChange,
        WidthChange,
        CPCChange,
        FuzzChange
    }

    public enum TricotChangeType
    {
        StartChange,
        AutoCalcChange,
        CompleteNeedleChange,
        DescriptionChange,
        ThreadDataChange,
        ThreadListSizeChange,
        CapacityChange,
        CalcChange
    }

    public enum YarnChangeType
    {
        CountChange,
        NameChange,
        MakerChange,
        CodeChange,
        InfoChange,
        ColorChange,
        DateChange,
        MaterialChange,
        TypeChange
    }
}
