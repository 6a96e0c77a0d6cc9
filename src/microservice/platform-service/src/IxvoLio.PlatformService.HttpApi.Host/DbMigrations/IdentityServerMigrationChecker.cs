/*
 * Ties the shared migration routine to IdentityServerMigrationDbContext, so running it applies
 * that context's pending migrations.
 */
using System;
using IxvoLio.PlatformService.EntityFrameworkCore;

namespace IxvoLio.PlatformService.DbMigrations;

public class IdentityServerMigrationChecker(IServiceProvider serviceProvider) : MigrationCheckerBase<IdentityServerMigrationDbContext>(serviceProvider);
