/*
 * Ties the shared migration routine to PlatformServiceDbContext, so running it migrates that
 * context's database.
 */
using System;
using IxvoLio.PlatformService.EntityFrameworkCore;

namespace IxvoLio.PlatformService.DbMigrations;

public class AuditLoggingMigrationChecker(IServiceProvider serviceProvider) : MigrationCheckerBase<PlatformServiceDbContext>(serviceProvider);
