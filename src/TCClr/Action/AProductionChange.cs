/*
 * Implements IAction for replacing one block of production information. Each factory creates an
 * action of one ProductionChangeType holding a TCFabric, TCMachineInfo or TCPaymentInfo. DoAction
 * assigns that value to the matching property of manager.Project.Production. No prior value is
 * kept, so CanUndoAction returns false and UndoAction does nothing.
 */
using System;
namespace TCClr.Action
{
    using static TCClr.Data.TCProject;
    using static TCClr.Data.TCGuideBars;
    using static TCClr.Data.TCChainlinks;
    using System.Runtime.InteropServices;
    using TCClr.Data;
    using TCClr.Manager;


    public class AProductionChange : IAction
    {
        private ProductionChangeType mType;
        /// <summary>
        /// DoAction assigns only the field that matches mType; the other two are ignored.
        /// </summary>
        public TCFabric Fabric;
        public TCMachineInfo Machine;
        public TCPaymentInfo Payment;
        public static AProductionChange TCASetFabric(TCFabric fabric)
        {
            AProductionChange action = new AProductionChange(ProductionChangeType.FabricInfoChange);
            action.Fabric = fabric;
            return action;
        }
        public static AProductionChange TCASetMachine(TCMachineInfo machine)
        {
            AProductionChange action = new AProductionChange(ProductionChangeType.MachineInfoChange);
            action.Machine = machine;
            return action;
        }
        public static AProductionChange TCASetPayment(TCPaymentInfo payment)
        {
            AProductionChange action = new AProductionChange(ProductionChangeType.PaymentInfoChange);
            action.Payment = payment;
            return action;
        }
        public AProductionChange(ProductionChangeType eventtype)
        {
            mType = eventtype;
        }

        public ProductionChangeType Eventtype { get { return mType; } }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanDoAction(ProjectManager manager)
        {
            // manager가 유효한지 확인
            return manager != null;
        }

        public virtual void DoAction(ProjectManager manager)
        {
            // manager is dereferenced without a null check here, so CanDoAction is the place where
            // a null manager is caught.
            TCProduction production = manager.Project.Production;
            switch (mType)
            {
                case ProductionChangeType.FabricInfoChange:
                    production.FabricInfo = Fabric;
                    break;
                case ProductionChangeType.MachineInfoChange:
                    production.MachineInfo = Machine;
                    break;
                case ProductionChangeType.PaymentInfoChange:
                    production.PaymentInfo = Payment;
                    break;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUndoAction(ProjectManager manager)
        {
            return false;
        }

        public virtual void UndoAction(ProjectManager manager)
        {
        }
    }
}
