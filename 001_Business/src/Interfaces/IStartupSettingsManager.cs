/*
 * Reads, resets and updates the single startup settings record.
 */
using Entities;
using System;

namespace Business.Interfaces
{
    public interface IStartupSettingsManager
    {
        StartupSettings Get();
        Int32 Reset();
        Boolean Update(StartupSettings Settings);
    }
}
