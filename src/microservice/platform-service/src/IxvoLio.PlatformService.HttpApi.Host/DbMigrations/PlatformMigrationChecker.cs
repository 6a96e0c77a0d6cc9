/*
 * Ties the shared migration routine to PlatformMigrationDbContext, so running it applies that
 * context's pending migrations.
 */
using System;
using IxvoLio.PlatformService.EntityFrameworkCore;

namespace IxvoLio.PlatformService.DbMigrations;

public class PlatformMigrationChecker(IServiceProvider serviceProvider) : MigrationCheckerBase<PlatformMigrationDbContext>(serviceProvider);
